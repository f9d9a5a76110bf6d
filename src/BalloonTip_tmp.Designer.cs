using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Media;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace tmp.ll{
    /// <summary>
    /// 表示气球的图标的样式
    /// </summary>
    public enum BalloonTipIconType{None,Error,Question,Warning,Information,UserDefined=100};

    /// <summary>
    /// 类BalloonTip的窗体.
    /// </summary>
    public class BalloonTip_tmp : System.Windows.Forms.Form{
        public delegate void MyControlEventHandler(object sender);

        #region Win32 API Constants and Functions

        [DllImport("user32")]
        private static extern IntPtr GetForegroundWindow();//获得当前最前端窗口的句柄

        [DllImport("user32")]
        private static extern IntPtr SetForegroundWindow(IntPtr hWnd);//将创建的进程的主窗口带到前台并且激活该窗口.键盘输入定向到该窗口
       
        [DllImport("user32")]
        private static extern bool ShowWindow(IntPtr hWnd,int nCmdShow);//显示窗口

        private const int WM_MOUSEFIRST=0x0200;
        private const int WM_MOUSEMOVE=0x0200;
        private const int WM_LBUTTONDOWN=0x0201;
        private const int WM_LBUTTONUP=0x0202;
        private const int WM_LBUTTONDBLCLK=0x0203;
        private const int WM_RBUTTONDOWN=0x0204;
        private const int WM_RBUTTONUP=0x0205;
        private const int WM_RBUTTONDBLCLK=0x0206;
        private const int WM_MBUTTONDOWN=0x0207;
        private const int WM_MBUTTONUP=0x0208;
        private const int WM_MBUTTONDBLCLK=0x0209;

        private const int MK_LBUTTON=0x0001;
        private const int MK_RBUTTON=0x0002;
        private const int MK_SHIFT=0x0004;
        private const int MK_CONTROL=0x0008;
        private const int MK_MBUTTON=0x0010;
        private const int MK_XBUTTON1=0x0020;
        private const int MK_XBUTTON2=0x0040;

        private const int SW_SHOWNOACTIVATE=4;

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        //测试鼠标相对于控件的事件的变量
        private enum HoverComponent{None,BalloonTip,CloseButton};
        private HoverComponent m_CurHover=HoverComponent.None;

        //图标
        private System.Drawing.Icon m_Icon=null;
        private BalloonTipIconType m_IconType=BalloonTipIconType.None;

        //关闭按钮的图像(位图)
        private System.Drawing.Bitmap m_CloseButtonBitmap=null;

        //文本(标题和内容)
        private string m_Title;
        private string m_Content;

        //是否显示关闭按钮
        private bool b_ShowCloseButton=true;

        //气球的各部分的颜色
        private System.Drawing.Color m_ColorBackground=System.Drawing.Color.LightYellow;
        private System.Drawing.Color m_ColorBorder=System.Drawing.Color.Gray;
        private System.Drawing.Color m_ColorText=System.Drawing.Color.Black;

        //绘制气球内部背景用的刷子
        private System.Drawing.SolidBrush m_Brush;

        //绘制气球的外边框用的笔
        private System.Drawing.Pen m_Pen;

        //绘制气球的标题和内容文本的字体
        private System.Drawing.Font m_FontTitle=new Font("宋体",9,FontStyle.Bold);
        private System.Drawing.Font m_FontContent=new Font("宋体",9,FontStyle.Regular);

        //绘制气球的标题和内容文本的格式
        private System.Drawing.StringFormat m_FormatTitle=new StringFormat();
        private System.Drawing.StringFormat m_FormatContent=new StringFormat();

        //绘制气球形状用的路径
        private System.Drawing.Drawing2D.GraphicsPath m_Path;

        //气球的区域(用于背景填充)
        private System.Drawing.Region m_Region;

        //在气球显示一定时间后自动消失用的定时器
        private System.Windows.Forms.Timer m_Timer;
        private System.Int32 m_TimerInterval=8000;//默认值为8000毫秒

        private System.ComponentModel.IContainer components;

        #region 槽类方法
        private EventHandler BalloonTipClick=null;

        public event EventHandler BalloonClick
        {
            add { BalloonTipClick = (EventHandler)Delegate.Combine(BalloonTipClick, value); }
            remove { BalloonTipClick = (EventHandler) Delegate.Remove(BalloonTipClick, value); }
        }
        #endregion

        #region 变量

        #region 关闭按钮属性及相关方法中的变量
        private bool b_MouseOverCloseButton=false;//记录鼠标是否停留在关闭按钮上了
        // 记录鼠标是否单击到关闭按钮的某个时间了
        private bool b_MouseDown=false;
        #endregion        

        //气球的各部分的相关大小
        //气球角的半径
        private int r=7;
        //箭头的宽度
        private int gap=11;
        //气球的三角形箭头指向焦点的高度
        private int extend=1;

        //气球的最大宽度
        private int m_MaxContentWidth=500;

        //记录此气球焦点的坐标
        private int m_FocusX=-1;
        private int m_FocusY=-1;        

        //记录此气球的关闭按钮区域的矩形
        private Rectangle m_RcClose;
        // 记录此气球的图标区域的矩形
        private Rectangle m_RcIcon;
        // 记录此气球的标题区域的矩形
        private Rectangle m_RcTitle;
        // 记录此气球的内容区域的矩形
        private Rectangle m_RcContent;
        
        #endregion

        #region 气球单击事件 类似委托方法
        public event MyControlEventHandler BalloonTip_Click;

        private void BalloonTip_tmp_Click(object sender, EventArgs e)
        {
            if(BalloonTip_Click!=null)
                BalloonTip_Click(this);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            
        }

        #endregion

        #region 属性

        #region 文本
    /// <summary>
    /// 气球标题文本
    /// </summary>
    public string Title{
        get{return m_Title;}
        set{if(m_Title!=value){
            m_Title=value;
            if(this.Visible){
                PrepareLayout(m_FocusX,m_FocusY);
                this.Invalidate();
            }
        }}
    }

    /// <summary>
    /// 气球主体文本
    /// </summary>
    public string Content{
        get{return m_Content;}
        set{if(m_Content!=value){
            m_Content=value;
            if(this.Visible){
                PrepareLayout(m_FocusX,m_FocusY);
                this.Invalidate();
            }
        }}
    }

    #endregion

    #region 图标
    /// <summary>
    /// 气球的图标类型
    /// </summary>
    public BalloonTipIconType IconType{
        get{return m_IconType;}
        set{
            if(m_IconType!=value){
                if(value==BalloonTipIconType.None){
                    if(m_Icon!=null)m_Icon.Dispose();
                    m_Icon=null;
                }else if(value!=BalloonTipIconType.UserDefined){
                    //获取本程序集的引用
                    Assembly asmb=Assembly.GetExecutingAssembly();
                    //构造资源名称
                    string strRes=String.Format("{0}.images.W95MBX0{1}_2.ICO",
                        asmb.GetName().Name,
                        (int)value);
                    //读取 Icon 资源
                    using(Stream s = asmb.GetManifestResourceStream(strRes)){
                        if(m_Icon!=null)m_Icon.Dispose();
                        this.m_Icon = new Icon(s, 32, 32);
                    }
                }
                m_IconType=value;
                if(this.Visible){
                    PrepareLayout(m_FocusX,m_FocusY);
                    this.Invalidate();
                }
            }
        }
    }
    /// <summary>
    /// 用户自定义的图标
    /// </summary>
    public Icon UserDefinedIcon{
        get{
            if(m_IconType==BalloonTipIconType.UserDefined)
                return m_Icon;
            return null;
        }
        set{
            if(value!=null){
                m_IconType=BalloonTipIconType.UserDefined;
                Icon oldIcon=m_Icon;
                m_Icon=new Icon(value,32,32);
                if(oldIcon!=null)oldIcon.Dispose();
                if(this.Visible){
                    PrepareLayout(m_FocusX,m_FocusY);
                    this.Invalidate();
                }
            }
        }
    }
    #endregion

        #region 关闭按钮

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool ShowCloseButton{
            get{return b_ShowCloseButton;}
            set{if(b_ShowCloseButton!=value){
                b_ShowCloseButton=value;
                if(this.Visible){
                    PrepareLayout(m_FocusX,m_FocusY);
                    this.Invalidate();
                }
            }}
        }

        #endregion

        #region 颜色

        /// <summary>
        /// 背景颜色
        /// </summary>
        public System.Drawing.Color ColorBackground{
            get{return m_ColorBackground;}
            set{
                if(m_ColorBackground!=value)
                {
                    m_ColorBackground=value;
                    if(this.Visible)this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        public System.Drawing.Color ColorBorder{
            get{return m_ColorBorder;}
            set
            {
                if(m_ColorBorder!=value)
                {
                    m_ColorBorder=value;
                    if(this.Visible)this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 文本颜色
        /// </summary>
        public System.Drawing.Color ColorText{
            get{return m_ColorText;}
            set
            {
                if(m_ColorText!=value)
                {
                    m_ColorText=value;
                    if(this.Visible)this.Invalidate();
                }
            }
        }

        #endregion

        #region  文字属性

        /// <summary>
        /// 设置气球的标题文本的字体
        /// </summary>
        public Font FontTitle{
            get{return m_FontTitle;}
            set{
                if(m_FontTitle!=value){
                    m_FontTitle=value;
                    if(this.Visible){
                        PrepareLayout(m_FocusX,m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 设置气球的主体文本的字体
        /// </summary>
        public Font FontContent{
            get{return m_FontContent;}
            set{
                if(m_FontContent!=value){
                    m_FontContent=value;
                    if(this.Visible){
                        PrepareLayout(m_FocusX,m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        #endregion

        #region 气球显示时间

        /// <summary>
        /// 超时关闭气球的时限（以毫秒为单位）
        /// 如果设置10000则气球显示10秒钟后自动关闭，
        /// 如果设置为 0 则永远不自动关闭
        /// </summary>
        public int TimeoutMilliseconds{
            get{return m_TimerInterval;}
            set{this.m_TimerInterval=value;}
        }

        #endregion

        #region 气球宽度

        /// <summary>
        /// 气球最大宽度
        /// </summary>
        public int MaxContentWidth{
            get{return m_MaxContentWidth;}
            set{if(m_MaxContentWidth!=value){
                m_MaxContentWidth=value;
                if(this.Visible){
                    PrepareLayout(m_FocusX,m_FocusY);
                    this.Invalidate();
                }
            }}
        }
        #endregion

        #endregion

        public BalloonTip_tmp(){
            //构造窗口内容（包括设置窗口位置等）
            InitializeComponent();
            //初始化绘图资源
            this.m_Brush=new SolidBrush(m_ColorBackground);
            this.m_Pen=new Pen(m_ColorBorder);

            m_FormatTitle.Alignment=System.Drawing.StringAlignment.Center;
            //垂直对齐方式
            m_FormatTitle.LineAlignment=System.Drawing.StringAlignment.Center;
            //文本的显示格式
            m_FormatTitle.FormatFlags=System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
            //处理超出显示范围的文本
            m_FormatTitle.Trimming=System.Drawing.StringTrimming.EllipsisCharacter;

            m_FormatContent.Alignment=System.Drawing.StringAlignment.Near;
            m_FormatContent.LineAlignment=System.Drawing.StringAlignment.Near;
            m_FormatContent.FormatFlags=System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
            m_FormatContent.Trimming=System.Drawing.StringTrimming.EllipsisCharacter;
            //必须设置此属性才能呈现 Show 的内容
            this.Opacity=0;
            PrepareLayout(0,0);
            this.Show();
            this.Hide();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing){
            if(disposing){
                if(components != null){
                    components.Dispose();
                }
                m_Brush.Dispose();
                m_Pen.Dispose();
                m_FormatTitle.Dispose();
                m_FormatContent.Dispose();
                if(m_Path!=null)m_Path.Dispose();
                if(m_Region!=null)m_Region.Dispose();
                if(m_Icon!=null)m_Icon.Dispose();
                if(m_CloseButtonBitmap!=null)m_CloseButtonBitmap.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalloonTip_tmp));
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 1500;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(44, 39);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // BalloonTip_tmp
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(808, 454);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Enabled = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BalloonTip_tmp";
            this.Opacity = 0.95;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "BalloonTipForm";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Magenta;
            this.Load += new System.EventHandler(this.BalloonTip_Load);
            this.Click += new System.EventHandler(this.BalloonTip_tmp_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
       
        #region "辅助方法组"
/// <summary>
/// 重新根据当前设置和参数调整气球区域和各组件区域
/// </summary>
/// <param name="x">气球焦点的x坐标</param>
/// <param name="y">气球焦点的y坐标</param>
private void PrepareLayout(int x,int y){
    int tail_offset=(int)(1.5*r);

    //获取当前环境下绘制用的 Graphics 对象
    Graphics g=this.CreateGraphics();

    //绘制气球组件并计算气球的宽度和高度
    SizeF SizeText;
    bool bIconExist=true;
    bool bTitleExist=true;

    #region 计算图标的显示区域
    if(this.m_IconType==BalloonTipIconType.None){
        m_RcIcon=new Rectangle(r,r,25,32);
        bIconExist=false;
    }else{
        m_RcIcon=new Rectangle(r,r,16,16);
    }
    #endregion

    #region 计算标题文本的显示区域
    if((m_Title == null)||(m_Title.Length < 1)){
        m_RcTitle=new Rectangle(m_RcIcon.Right+gap,r+gap,1,1);
        bTitleExist=false;
    }else{
        SizeText=g.MeasureString(m_Title,m_FontTitle,m_MaxContentWidth,m_FormatTitle);
        m_RcTitle=new Rectangle(m_RcIcon.Right+gap,r,(int)SizeText.Width+1,(int)SizeText.Height+1);
    }
    #endregion

    #region 计算主体文本的显示区域
    SizeText=g.MeasureString(m_Content,m_FontContent,m_MaxContentWidth,m_FormatContent);
    m_RcContent=new Rectangle(m_RcIcon.Right+gap,m_RcTitle.Bottom+gap,(int)SizeText.Width+1,(int)SizeText.Height+1);
    if(!bTitleExist)
        m_RcContent.Y=m_RcTitle.Y;
    //主题内容的矩形左上角坐标的y必然大于等于图标矩形的左上角坐标
    //如果没有显示图标，或者主体文本矩形不在图标右侧的范围内，
    //我们让主体区域的左上角坐标变得左对齐 
    if(!(bIconExist && (m_RcContent.Y<=m_RcIcon.Bottom)))
        m_RcContent.X=m_RcIcon.Left;
    if((m_Content==null)||(m_Content.Length<1)){//主体内容为空
        if(b_ShowCloseButton)
            m_RcContent.Height=16;//关闭按钮的高度
    }

    #endregion
    #region 计算关闭按钮的显示区域
    int connect_x=Math.Max(m_RcTitle.Right,m_RcContent.Right);
    if(b_ShowCloseButton)
        m_RcClose=new Rectangle(connect_x+gap,r,16,16);
    else m_RcClose=new Rectangle(connect_x+gap,r,0,0);
    #endregion

    //为气球设置适当的大小
    this.Size=new Size(m_RcClose.Right+r,Math.Max(m_RcClose.Bottom,m_RcContent.Bottom)+r+extend);

    g.Dispose();

    #region 设置气球的坐标
    //设置气球的位置使箭头指向 x、y
    this.Location=new Point(x+tail_offset-this.Width,y-extend-r-m_RcContent.Bottom);
    #endregion

    #region 准备绘制气球图形的数据
    if(m_Path!=null)m_Path.Dispose();
    m_Path=new GraphicsPath();
    int xEnd=this.Width-1;

    int bottom=this.m_RcContent.Bottom+r;

    m_Path.StartFigure();
        //顶部边框和顶右角
        m_Path.AddLine(r,0,xEnd-r,0);
        m_Path.AddArc(xEnd-2*r,0,2*r,2*r,270,90);

        //右边线和右下角
        m_Path.AddLine(xEnd,r,xEnd,bottom-r);
        m_Path.AddArc(xEnd-2*r,bottom-2*r,2*r,2*r,0,90);

        //底边线和尾巴
        m_Path.AddLine(xEnd-r,bottom,xEnd-tail_offset,bottom);
        m_Path.AddLine(xEnd-tail_offset,bottom,xEnd-tail_offset,bottom+extend);
        m_Path.AddLine(xEnd-tail_offset,bottom+extend,xEnd-tail_offset-extend,bottom);

        //继续底边和左下角
        m_Path.AddLine(xEnd-tail_offset-extend,bottom,r,bottom);
        m_Path.AddArc(0,bottom-2*r,2*r,2*r,90,90);

        //左边线和左上角
        m_Path.AddLine(0,bottom-r,0,r);
        m_Path.AddArc(0,0,2*r,2*r,180,90);
    m_Path.CloseFigure();
    if(m_Region!=null)m_Region.Dispose();
    m_Region=new Region(m_Path);
    #endregion
}
/// <summary>
/// 绘制气球的关闭按钮
/// </summary>
/// <param name="g">绘制关闭按钮的 Graphics 对象</param>
private void DrawCloseButton(Graphics g){
    if(m_CloseButtonBitmap==null){
        //获取本程序集引用
        Assembly asmb=Assembly.GetExecutingAssembly();
        //构造资源名称
        string strRes=string.Format("{0}.images.CLOSE_BUTTON.BMP",asmb.GetName().Name);
        //获取资源流
        Stream s=asmb.GetManifestResourceStream(strRes);
        m_CloseButtonBitmap=new Bitmap(s);     
    }

    if(m_CloseButtonBitmap!=null){
        int x=0;//切割位图用的横坐标
        if(b_MouseOverCloseButton)
            if(b_MouseDown)
                x=m_RcClose.Width*2;//按钮被单击时在 close.bmp 中的横坐标
            else x=m_RcClose.Width;//按钮被选中时在 close.bmp 中的横坐标

        //设置要取消的颜色
        ImageAttributes imageAttr=new ImageAttributes();
        imageAttr.SetColorKey(Color.Magenta,Color.Magenta);

        //在指定的区域绘制切割后的 CloseButton 图形
        g.DrawImage(m_CloseButtonBitmap,m_RcClose,x,0,m_RcClose.Width,m_RcClose.Height,GraphicsUnit.Pixel,imageAttr);     
        imageAttr.Dispose();
    }
}

/// <summary>
/// 显示气球
/// </summary>
/// <param name="x">气球的箭头焦点横坐标</param>
/// <param name="y">气球的箭头焦点纵坐标</param>
/// <param name="title">气球的标题文本</param>
/// <param name="content">气球的主体文本</param>
/// <param name="icontype">气球的图标类型</param>
public void ShowAt(int x,int y,string title,string content,BalloonTipIconType icontype){
    if(m_Timer.Enabled)m_Timer.Enabled=false;

    this.Title=title;
    this.Content=content;
    this.IconType=icontype;

    m_FocusX=x;
    m_FocusY=y;

    //重新计算气球布局
    PrepareLayout(m_FocusX,m_FocusY);

    //设置气球的透明度
    this.Opacity=1;

    //显示窗口但不激活
    ShowWindow(this.Handle,SW_SHOWNOACTIVATE);

    //开启控制气球显示时间的定时器
    if(m_TimerInterval>0){
        m_Timer.Interval=m_TimerInterval;
        m_Timer.Start();
    }
}
/// <summary>
/// 使气球消失
/// </summary>
public void Disappear()
{
    this.Hide();
    b_MouseDown=false;
    b_MouseOverCloseButton=false;
}
#endregion       

        #region 重写系统函数组
        /// <summary>
    ///鼠标单击事件
    /// </summary>
    /// <param name="e">鼠标事件数据</param>
    protected override void OnMouseDown(MouseEventArgs e){
        base.OnMouseDown(e);

        b_MouseDown=true;

        if(m_RcClose.Contains(e.X,e.Y)){
            if(b_ShowCloseButton){//鼠标单击在关闭按钮上
                b_MouseOverCloseButton=true;
                this.Invalidate(m_RcClose);//重绘
                m_CurHover=HoverComponent.CloseButton;
            }
        }else{
            m_CurHover=HoverComponent.BalloonTip;
            if(BalloonTipClick!=null)BalloonTipClick(this,EventArgs.Empty);
        }
    }

    /// <summary>
    /// 鼠标按键释放事件
    /// </summary>
    /// <param name="e">鼠标事件数据</param>
    protected override void OnMouseUp(MouseEventArgs e){
        base.OnMouseUp(e);

        b_MouseDown=false;

        if(b_MouseOverCloseButton && m_CurHover==HoverComponent.CloseButton){
            Disappear();
        }
    }

    /// <summary>
    /// 鼠标离开当前窗口事件
    /// </summary>
    /// <param name="e">系统参数</param>
    protected override void OnMouseLeave(EventArgs e){
        base.OnMouseLeave (e);

        m_CurHover=HoverComponent.None;
        b_MouseDown=false;

        if(b_MouseOverCloseButton){
            b_MouseOverCloseButton=false;
            this.Invalidate(m_RcClose);
        }
    }

    /// <summary>
    /// 鼠标在当前窗口内移动事件
    /// </summary>
    /// <param name="e">带有事件数据的鼠标事件参数</param>
    protected override void OnMouseMove(MouseEventArgs e){
        base.OnMouseMove (e);

        if(m_RcClose.Contains(e.X,e.Y)){
            if(!b_MouseOverCloseButton){
                b_MouseOverCloseButton=true;
                this.Invalidate(m_RcClose);
            }
        }else{
            if(b_MouseOverCloseButton){
                b_MouseOverCloseButton=false;
                this.Invalidate(m_RcClose);
            }
        }
    }

    /// <summary>
    /// 重绘窗口客户区
    /// </summary>
    /// <param name="e">绘图事件数据</param>
    protected override void OnPaint(PaintEventArgs e)	{
        //填充区域
        if(m_Region!=null){
            m_Brush.Color=m_ColorBackground;
            e.Graphics.FillRegion(m_Brush,m_Region);
        }

        //绘制轮廓
        if(m_Path!=null){
            m_Pen.Color=m_ColorBorder;
            e.Graphics.DrawPath(m_Pen,m_Path);
        }

        //绘制图标
        if(m_Icon!=null)e.Graphics.DrawIcon(m_Icon,m_RcIcon);

        //显示文本
        m_Brush.Color=m_ColorText;

        if(m_Title!=null && m_Title.Length>0){
            e.Graphics.DrawString(m_Title,m_FontTitle,m_Brush,m_RcTitle,m_FormatTitle);
        }

        if(m_Content!=null){
            e.Graphics.DrawString(m_Content,m_FontContent,m_Brush,m_RcContent,m_FormatContent);
        }

        //绘制关闭按钮
        if(b_ShowCloseButton)DrawCloseButton(e.Graphics);
    }

    protected override void WndProc(ref Message m)	{
        switch(m.Msg){
            case WM_LBUTTONDOWN:{
                int p=(int)m.LParam;
                int x=p & 0x0000ffff;
                int y=p >> 16;
                MouseEventArgs e=new MouseEventArgs(MouseButtons.Left,1,x,y,0);
                OnMouseDown(e);
                break;
            }
            case WM_LBUTTONUP:{
                int p=(int)m.LParam;
                int x=p & 0x0000ffff;
                int y=p >> 16;
                MouseEventArgs e=new MouseEventArgs(MouseButtons.Left,1,x,y,0);
                OnMouseUp(e);
                if(m_CurHover==HoverComponent.BalloonTip)OnClick(e);
                break;
            }
            default:
                base.WndProc (ref m);
                break;
        }
    }

    #region 定时器 Tick 事件
    /// <summary>
    /// 控制气球显示时间的定时器
    /// </summary>
    private void m_Timer_Tick(object sender, System.EventArgs e){
        m_Timer.Stop();

        for(double d=this.Opacity;d>0;d-=0.01)this.Opacity=d;

        //自动关闭
        Disappear();
    }
    #endregion

        #region 窗体加载事件
        private void BalloonTip_Load(object sender, System.EventArgs e)
        {
            
        }
        #endregion


        #endregion

        
    }
}
