namespace IxvoLia.View.SchoolCode
{
    /// <summary>
    /// Level1 is value 0, so it applies when no type is set.
    /// </summary>
    public enum XXDMSelectType
    {
        Level1,//只有J1
        Level2,//只有J2
        Level1And2,//既有J1下面一个又有J2上面一个
    }
}
