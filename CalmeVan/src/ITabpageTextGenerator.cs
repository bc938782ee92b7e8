/*
 * Declares one contract: implementers receive a TabpageInfoText through updateText.
 */
namespace CalmeVan
{
    public interface ITabpageTextGenerator
    {
        void updateText(TabpageInfoText _infoText);
    }
}
