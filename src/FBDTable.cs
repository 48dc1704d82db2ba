namespace RenreZa
{
    /// <summary>
    /// 备份报表: Data Reports on a backup restored into bakout
    /// </summary>
    class FBDTable : FDTable
    {
        public FBDTable() : base("bakout")
        {
            Name = "FBDTable";
            Text = "Historical Data Reports";
            Fbakdata.RestoreOnShown(this);
        }
    }
}
