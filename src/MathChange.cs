/*
 * Parses short-form counts into BigInteger. A trailing K, M, B or T multiplies by 1000 once per
 * its place in "KMBT", so "2M" gives 2000000; any fraction left is dropped.
 */
using System.Globalization;
using System.Numerics;
public class MathChange
{
    public static BigInteger GetChangeNumber(string text)
    {
        // "1.5K" is 1500.
        int _unit = "KMBT".IndexOf(text[text.Length - 1]) + 1;
        decimal _number = decimal.Parse(_unit > 0 ? text.Substring(0, text.Length - 1) : text, CultureInfo.InvariantCulture);
        for (int i = 0; i < _unit; i++)
        {
            _number *= 1000;
        }
        return new BigInteger(_number);
    }
}
