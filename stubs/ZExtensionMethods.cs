/*
 * Stand-in for Z.ExtensionMethods, which NuGet does not serve here: the helpers this plug-in calls.
 * The string helpers sit in the global namespace, so that every calling file finds them with the
 * usings it has; the tree helper sits in Z.ExtensionMethods, which its caller imports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

public static class StringExtensions
{
    /// <summary>True when the text is one or more digits.</summary>
    public static bool IsNumber(this string text) => text.Length > 0 && text.All(c => c >= '0' && c <= '9');

    public static string[] Split(this string text, string separator, StringSplitOptions options) => text.Split(new[] { separator }, options);

    /// <summary>The text before the first separator, or all of it when there is none.</summary>
    public static string SplitFirst(this string text, string separator, bool ignoreCase)
    {
        int at = text.IndexOf(separator, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        return at < 0 ? text : text.Substring(0, at);
    }

    public static string Left(this string text, int length) => text.Substring(0, Math.Min(length, text.Length));

    public static string Right(this string text, int length) => text.Substring(text.Length - Math.Min(length, text.Length));

    /// <summary>The text between the first "before" and the next "after", or "" when either is missing.</summary>
    public static string GetBetween(this string text, string before, string after)
    {
        int start = text.IndexOf(before, StringComparison.Ordinal);
        if (start < 0) return "";
        start += before.Length;
        int end = text.IndexOf(after, start, StringComparison.Ordinal);
        return end < 0 ? "" : text.Substring(start, end - start);
    }

    public static string EncryptRSA(this string text, string keyName)
    {
        using (var rsa = KeyNamed(keyName))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
    }

    public static string DecryptRSA(this string text, string keyName)
    {
        using (var rsa = KeyNamed(keyName))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
    }

    /// <summary>The key kept in the key store under that name; an empty name takes one fixed name, since
    /// an unnamed key would be new in every process.</summary>
    private static RSACryptoServiceProvider KeyNamed(string keyName) =>
        new RSACryptoServiceProvider(new CspParameters { KeyContainerName = keyName == "" ? "Z.ExtensionMethods" : keyName });
}

namespace Z.ExtensionMethods
{
    public static class TreeNodeCollectionExtensions
    {
        /// <summary>Every node below the collection, depth first.</summary>
        public static IEnumerable<TreeNode> Descendants(this TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in node.Nodes.Descendants()) yield return child;
            }
        }
    }
}
