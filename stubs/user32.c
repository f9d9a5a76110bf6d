/* Stand-in for Windows' user32, which does not exist under Mono.
 * Only ShowWindow is here: BalloonTip_tmp.ShowAt is its one caller.
 * It shows the WinForms control whose handle it is given (cmd 0, SW_HIDE, hides it)
 * by calling back into the running Mono, whose executable exports the embedding API:
 * Control.FromHandle(hWnd).Visible = (cmd != 0). It returns whether that succeeded. */

typedef struct _MonoImage MonoImage;
typedef struct _MonoClass MonoClass;
typedef struct _MonoMethod MonoMethod;
typedef struct _MonoObject MonoObject;

MonoImage *mono_image_loaded(const char *name);
MonoClass *mono_class_from_name(MonoImage *image, const char *name_space, const char *name);
MonoMethod *mono_class_get_method_from_name(MonoClass *klass, const char *name, int param_count);
MonoObject *mono_runtime_invoke(MonoMethod *method, void *obj, void **params, MonoObject **exc);

int ShowWindow(void *hWnd, int nCmdShow)
{
    MonoImage *image = mono_image_loaded("System.Windows.Forms");
    MonoClass *control;
    MonoObject *target, *exc = 0;
    int visible = nCmdShow != 0;
    void *args[1];

    if (!image)
        return 0;
    control = mono_class_from_name(image, "System.Windows.Forms", "Control");
    args[0] = &hWnd;
    target = mono_runtime_invoke(mono_class_get_method_from_name(control, "FromHandle", 1), 0, args, &exc);
    if (!target || exc)
        return 0;
    args[0] = &visible;
    mono_runtime_invoke(mono_class_get_method_from_name(control, "set_Visible", 1), target, args, &exc);
    return exc == 0;
}
