namespace MiniPlusOBMENO
{
    /// <summary>
    /// The interface languages. Their numbers are stored as SelLanguage; English is the zero
    /// value, so a first start with no saved settings shows English.
    /// </summary>
    public enum AvailableLanguages
    {
        LANG_ID_ENGLISH,
        LANG_ID_FRENCH,
        LANG_ID_SPANISH
    }
}
