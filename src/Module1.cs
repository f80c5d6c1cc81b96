/*
 * Stands for the plug-in's hidden-string routine: it decodes nothing and hands its text back as it is.
 */
public static class Module1
{
    public static string SERT(string text, int key) => text;
}
