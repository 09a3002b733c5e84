/*
 * Text helpers: one strips markup tags character by character, the other picks Russian plural
 * forms.
 */
namespace Talvotor.Core.Helpers;

public static class StringHelper
{
    /// <summary>
    /// Removes HTML tags, keeping the text between them.
    /// </summary>
    public static string StripTagsCharArray(string source)
    {
        // The output is never longer than the input, so a buffer of its length is enough;
        // arrayIndex counts the characters kept.
        var array = new char[source.Length];
        var arrayIndex = 0;
        var inside = false;

        foreach (var let in source)
        {
            if (let == '<')
            {
                inside = true;
                continue;
            }

            // A '>' always ends a tag, even without a '<' before it, and is itself dropped.
            if (let == '>')
            {
                inside = false;
                continue;
            }

            if (!inside)
            {
                array[arrayIndex++] = let;
            }
        }

        return new string(array, 0, arrayIndex);
    }

    /// <summary>
    /// Russian plural form for a count: 1, 21 -> one; 2-4, 22-24 -> few; 0, 5-20, 25 -> many.
    /// </summary>
    public static string LocalizeNumerals(int number, string one, string few, string many)
    {
        // Abs makes negative counts work. For example, 112 gives lastTwo 12, which falls in the 11
        // to 14 range and returns many, although last is 2.
        var lastTwo = Math.Abs(number) % 100;
        var last = lastTwo % 10;

        if (lastTwo is >= 11 and <= 14)
            return many;

        return last switch
        {
            1 => one,
            >= 2 and <= 4 => few,
            _ => many
        };
    }
}
