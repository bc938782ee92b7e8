namespace CalmeVan
{
    /// <summary>
    /// Shape of the compared areas as stored in ViewerLocalSettings.m_roiForm. The values are the
    /// ones of Roi2Compare.roiShape.
    /// </summary>
    public enum pcmRoiType
    {
        SQUARE = 0,
        CIRCLE = 1,
    }
}
