namespace Microsoft.WinControls.Default.Device
{
    /// <summary>
    /// 扫描完成
    /// </summary>
    public delegate void ScanMonitorHandler(object sender, string text);
}
