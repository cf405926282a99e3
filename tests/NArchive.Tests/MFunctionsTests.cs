/*
 * Exercises the static helpers reached through the alias M with xUnit facts: joining, slicing and
 * case conversion of string arrays, parsing with a fallback, ordering German day and month dates
 * within years, membership checks, medians, and two WinForms helpers. Each fact builds its inputs
 * inline and checks only returned values or control state, so the facts share no state.
 */
using System.Windows.Forms;
using Xunit;
using M = MFunctions.MFunctions;

namespace NArchive.Tests
{
    public class MFunctionsTests
    {
        [Fact]
        public void StringAndArrayHelpersJoinSliceAndConvert()
        {
            Assert.Equal("abc", M.String.SumArray(new[] { "a", "b", "c" }));
            // The end index 9 lies past the three elements, yet the result is "bc": the slice
            // starts at index 1 and stops at the array's end.
            Assert.Equal("bc", M.Arrays.ArrayToString(new[] { "a", "b", "c" }, 1, 9));
            Assert.Equal(new[] { "AB", "" }, M.Arrays.ArrayToUpper(new[] { "aB", "" }));
            Assert.Equal(new[] { "ab" }, M.Arrays.ArrayToLower(new[] { "aB" }));
            // Whole doubles such as -3.0 are expected to print without a decimal part.
            Assert.Equal(new[] { "2", "-3" }, M.Arrays.DoubleToString(new[] { 2.0, -3 }));
        }

        [Fact]
        public void ParsersFallBackToTheDefault()
        {
            Assert.Equal(2.0, M.Double.TryParse("2", 7));
            Assert.Equal(7.0, M.Double.TryParse("x", 7));
            Assert.Equal(42, M.Int.TryParse("42", -1));
            Assert.Equal(-1, M.Int.TryParse("4x", -1));
            // With no fallback given the result is 0.
            Assert.Equal(0, M.Int.TryParse("x"));
        }

        [Fact]
        public void GermanDatesSortByYearMonthAndDay()
        {
            Assert.True(M.Date.ConvertToDouble("15. März", 2020) < M.Date.ConvertToDouble("1. April", 2020));
            // September has 30 days, yet the 31st must still sort below the first of October, so a
            // day past the month's end does not roll over into the next month.
            Assert.True(M.Date.ConvertToDouble("31. September", 2020) < M.Date.ConvertToDouble("1. Oktober", 2020));
            Assert.True(M.Date.ConvertToDouble("2. Januar", 2020) > M.Date.ConvertToDouble("1. Januar", 2020));
            Assert.True(M.Date.ConvertToDouble("31. Dezember", 2019) < M.Date.ConvertToDouble("1. Januar", 2020));
        }

        [Fact]
        public void ArrayMembershipExactTrimmedAndAllTerms()
        {
            Assert.True(M.Arrays.Contains.ArrayContainsAbsolute("x", new[] { "a", " x " }, true));
            Assert.False(M.Arrays.Contains.ArrayContainsAbsolute("x", new[] { "a", " x " }, false));
            // Every non-empty term must occur in the text after trimming: the blank element is
            // skipped, while in the next line the missing "Silber" fails the whole check.
            Assert.True(M.Arrays.DataContains(new[] { " Gold ", "", "Taler" }, "Taler, Gold 1750"));
            Assert.False(M.Arrays.DataContains(new[] { "Gold", "Silber" }, "Taler, Gold 1750"));
        }

        [Fact]
        public void MedianOfEvenOddAndEmpty()
        {
            // Sorted 1, 2, 3, 5 has an even count, so the median is (2 + 3) / 2 = 2.5. The odd
            // case 1, 3, 5 takes the middle 3, and an empty array gives 0.
            Assert.Equal(2.5, M.Arrays.GetMedian(new[] { 5.0, 1, 3, 2 }));
            Assert.Equal(3.0, M.Arrays.GetMedian(new[] { 5.0, 1, 3 }));
            Assert.Equal(0.0, M.Arrays.GetMedian(new double[0]));
        }

        [Fact]
        public void DrawingCanBeSuspendedAndResumed()
        {
            using (var box = new TextBox())
            {
                // Disposing the suspension resumes drawing, and the text set in between must still
                // be there.
                using (new M.WinForms.SuspendDrawingUpdate(box))
                {
                    box.Text = "neu";
                }
                Assert.Equal("neu", box.Text);
            }
        }

        [Fact]
        public void PasswordFormOpensTheTargetOnlyForTheRightEntry()
        {
            using (var target = new Form())
            {
                Form login = M.WinForms.Forms.DefaultPasswordForm("anna", "geheim", target);
                login.Show();
                login.Controls["username"].Text = "anna";
                login.Controls["password"].Text = "falsch";
                ((Button)login.Controls["ok"]).PerformClick();
                // A wrong password keeps the target hidden and the login shown, and it empties the
                // password field for the next try.
                Assert.False(target.Visible);
                Assert.True(login.Visible);
                Assert.Equal("", login.Controls["password"].Text);

                login.Controls["password"].Text = "geheim";
                ((Button)login.Controls["ok"]).PerformClick();
                // The right password shows the target and hides the login, and closing the target
                // then disposes the hidden login too.
                Assert.True(target.Visible);
                Assert.False(login.Visible);
                target.Close();
                Assert.True(login.IsDisposed);
            }
        }
    }
}
