/// <summary>
/// The languages of LangeuageDialog; each name is the language's name.
/// </summary>
public enum LanguageType
{
    Chinese,
    English,
    Indonesian
}
