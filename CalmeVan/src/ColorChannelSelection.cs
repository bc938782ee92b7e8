namespace CalmeVan
{
    /// <summary>
    /// Index of the colour channel combo box in the options (Blue, Green, Red, All).
    /// </summary>
    public enum ColorChannelSelection
    {
        CH_TYPE_BLUE_GREEN_RED = 3,
    }
}
