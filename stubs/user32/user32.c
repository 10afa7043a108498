/*
 * Stand-in for the one user32.dll function FrmUbiBaseDlg calls (SetWindowText), which Mono
 * lacks. Windows is the host: there the real user32 is used. Mono's WinForms keeps its own
 * caption, so this only reports success. The Torbebex.Sol.Common.WinForms build compiles it
 * with cc into libuser32.so, and Torbebex.Sol.Common.WinForms.dll.config maps user32.dll to it
 * off Windows.
 */
int SetWindowText(void *hWnd, const char *lpString)
{
    (void)hWnd;
    (void)lpString;
    return 1;
}
