/* Stand-in for user32.dll's SetProcessDPIAware, which Program.Main calls on every OS whose major
 * version is 6 or more (Linux 6.x too). Built on non-Windows into libuser32.so beside the exe. */
int SetProcessDPIAware(void)
{
    return 1; /* TRUE: there is no DPI virtualisation to leave */
}
