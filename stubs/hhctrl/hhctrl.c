/* Stand-in for hhctrl.ocx, the Windows HTML Help viewer: there is no viewer here, so a help
 * request opens nothing and the call returns no window (0). */
long HtmlHelpA(void *caller, const char *file, int command, long data) { return 0; }
