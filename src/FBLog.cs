namespace RenreZa
{
    /// <summary>
    /// 历史日志: Log Record on a backup restored into bakout
    /// </summary>
    class FBLog : FLog
    {
        public FBLog() : base("bakout")
        {
            Name = "FBLog";
            Text = "Historical Log Record";
            Fbakdata.RestoreOnShown(this);
        }
    }
}
