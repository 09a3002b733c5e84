using Android.Content;
using Android.Util;
using Google.Android.Material.TextField;

namespace Talvotor.Android.Controls;

/// <summary>
/// Phone field that keeps its text in the form the view models check, "+ 7 (701) 123-45-67": typed digits fill the
/// mask, a leading country code 7 is taken as the mask's own. An empty field stays empty.
/// </summary>
public class PhoneEditText : TextInputEditText
{
    private const string Mask = "+ 7 (###) ###-##-##";
    private const string Prefix = "+ 7";

    public PhoneEditText(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        AfterTextChanged += (_, _) =>
        {
            var formatted = Format(Text);
            if (formatted != Text)
                Text = formatted;
        };
    }

    private static string Format(string? text)
    {
        if (string.IsNullOrEmpty(text))
            return string.Empty;

        var digits = string.Concat((text.StartsWith(Prefix) ? text[Prefix.Length..] : text).Where(char.IsDigit));
        var slots = Mask.Count(c => c == '#');
        if (!text.StartsWith(Prefix) && digits.Length > slots && digits[0] == '7')
            digits = digits[1..];

        var result = new System.Text.StringBuilder(Prefix);
        var next = 0;
        foreach (var c in Mask[Prefix.Length..])
        {
            if (next == digits.Length || next == slots)
                break;
            result.Append(c == '#' ? digits[next++] : c);
        }
        return result.ToString();
    }
}
