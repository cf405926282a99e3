/*
 * Two-round string encryption on top of MyAlgorithms.ENC1, using a fixed offset of 3 and "." as
 * the separator. After encryption, a set of specific negative number tokens, each with its
 * trailing ".", is swapped for single characters, so each of those tokens shrinks to one
 * character. F1.DEC expands these characters back into their tokens first and then runs the two
 * decryption rounds. Both methods must therefore be given the same password.
 */
using System;

namespace Encrypt
{
    public class SpecialRepeatedFunctions
    {
        public SpecialRepeatedFunctions()
        {

        }
        public class F1
        {
            public static string ENC(string toEncrypt, string password)
            {
                // The offset 3, the "." separator and the 2 rounds must match what DEC passes to
                // ENC1.Decrypt.
                string x = MyAlgorithms.ENC1.StringEnc(toEncrypt, 3, ".", password, 2);
                // Only the listed negative values, with their trailing ".", are replaced. Positive
                // numbers and unlisted negative values stay as digits followed by ".".
                x = x.Replace("-37.", "A").Replace("-38.", "B").Replace("-39.", "C").Replace("-40.", "D").Replace("-41.", "E").Replace("-42.", "F").Replace("-43.", "G").Replace("-44.", "H").Replace("-45.", "I").Replace("-46.", "J").Replace("-47.", "K").Replace("-48.", "L").Replace("-49.", "M").Replace("-50.", "N").Replace("-51.", "O").Replace("-52.", "P").Replace("-53.", "Q").Replace("-54.", "R").Replace("-55.", "S").Replace("-56.", "T").Replace("-57.", "U").Replace("-58.", "V").Replace("-59.", "W").Replace("-60.", "X").Replace("-61.", "Y").Replace("-62.", "Z").Replace("-63.", "a").Replace("-64.", "b").Replace("-65.", "c").Replace("-66.", "d").Replace("-67.", "e").Replace("-68.", "f").Replace("-69.", "g").Replace("-70.", "h").Replace("-71.", "i").Replace("-72.", "j").Replace("-73.", "k").Replace("-74.", "l").Replace("-75.", "m").Replace("-76.", "n").Replace("-2.", "o").Replace("-3.", "p").Replace("-4.", "q").Replace("-5.", "r").Replace("-6.", "s").Replace("-7.", "t").Replace("-8.", "u").Replace("-9.", "v").Replace("-10.", "w").Replace("-11.", "x").Replace("-12.", "y").Replace("-13.", "z").Replace("-14.", "^").Replace("-15.", "°").Replace("-16.", "<").Replace("-17.", ">").Replace("-18.", "|").Replace("-19.", ";").Replace("-20.", ":").Replace("-21.", "`").Replace("-22.", "+").Replace("-23.", "~").Replace("-24.", "!").Replace("-25.", "?").Replace("-26.", "§").Replace("-27.", "$").Replace("-28.", "%").Replace("-29.", "&").Replace("-30.", "/").Replace("-31.", "(").Replace("-32.", ")").Replace("-33.", "=").Replace("-34.", "#").Replace("-35.", "_").Replace("-36.", "*");
                return x;
            }

            public static string DEC(string toDecrypt, string password)
            {
                // Every substituted character is a letter or a symbol other than a digit, "-" or
                // ".". Each one can therefore be told apart from the untouched numbers and
                // expanded back to its token before parsing.
                string x = toDecrypt.Replace("A", "-37.").Replace("B", "-38.").Replace("C", "-39.").Replace("D", "-40.").Replace("E", "-41.").Replace("F", "-42.").Replace("G", "-43.").Replace("H", "-44.").Replace("I", "-45.").Replace("J", "-46.").Replace("K", "-47.").Replace("L", "-48.").Replace("M", "-49.").Replace("N", "-50.").Replace("O", "-51.").Replace("P", "-52.").Replace("Q", "-53.").Replace("R", "-54.").Replace("S", "-55.").Replace("T", "-56.").Replace("U", "-57.").Replace("V", "-58.").Replace("W", "-59.").Replace("X", "-60.").Replace("Y", "-61.").Replace("Z", "-62.").Replace("a", "-63.").Replace("b", "-64.").Replace("c", "-65.").Replace("d", "-66.").Replace("e", "-67.").Replace("f", "-68.").Replace("g", "-69.").Replace("h", "-70.").Replace("i", "-71.").Replace("j", "-72.").Replace("k", "-73.").Replace("l", "-74.").Replace("m", "-75.").Replace("n", "-76.").Replace("o", "-2.").Replace("p", "-3.").Replace("q", "-4.").Replace("r", "-5.").Replace("s", "-6.").Replace("t", "-7.").Replace("u", "-8.").Replace("v", "-9.").Replace("w", "-10.").Replace("x", "-11.").Replace("y", "-12.").Replace("z", "-13.").Replace("^", "-14.").Replace("°", "-15.").Replace("<", "-16.").Replace(">", "-17.").Replace("|", "-18.").Replace(";", "-19.").Replace(":", "-20.").Replace("`", "-21.").Replace("+", "-22.").Replace("~", "-23.").Replace("!", "-24.").Replace("?", "-25.").Replace("§", "-26.").Replace("$", "-27.").Replace("%", "-28.").Replace("&", "-29.").Replace("/", "-30.").Replace("(", "-31.").Replace(")", "-32.").Replace("=", "-33.").Replace("#", "-34.").Replace("_", "-35.").Replace("*", "-36.");
                // Uses the same offset, separator and round count as ENC.
                return MyAlgorithms.ENC1.Decrypt(x, 3, ".", password, 2);
            }

        }
    }
}
