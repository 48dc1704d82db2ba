namespace RenreZa
{
    /// <summary>
    /// 备份曲线: Data Curve on a backup restored into bakout
    /// </summary>
    class FBDChart : FDChart
    {
        public FBDChart() : base("bakout")
        {
            Name = "FBDChart";
            Text = "Historical Data Curve";
            Fbakdata.RestoreOnShown(this);
        }
    }
}
