using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MFunctions
{
    public class MFunctions
    {
        public class String
        {
            /// <summary>
            /// Joins the elements in index order with no separator, so an empty array gives an
            /// empty string and {"a","b"} gives "ab".
            /// </summary>
            public static string SumArray(string[] array)
            {
                string sum = "";
                for (int i = 0; i < array.Length; i++)
                {
                    sum += array[i];
                }
                return sum;
            }
        }
        public class Double
        {
            /// <summary>
            /// Any exception thrown by double.Parse (null, empty or badly formatted text, or a
            /// value out of range) is swallowed and DefaultValue is returned instead. Parsing
            /// follows the current culture.
            /// </summary>
            public static double TryParse(string value, double DefaultValue)
            {
                try
                {
                    return double.Parse(value);
                }
                catch
                {
                    return DefaultValue;
                }
            }
        }
        public class Int
        {
            /// <summary>
            /// Works like Double.TryParse: any failure of int.Parse, including overflow, returns
            /// DefaultValue.
            /// </summary>
            public static int TryParse(string value, int DefaultValue)
            {
                try
                {
                    return int.Parse(value);
                }
                catch
                {
                    return DefaultValue;
                }
            }
            /// <summary>
            /// Returns 0 on any parse failure. Date.ConvertToDouble relies on this overload for its
            /// day and month parts.
            /// </summary>
            public static int TryParse(string value)
            {
                try
                {
                    return int.Parse(value);
                }
                catch
                {
                    return 0;
                }
            }
        }
        public class Date
        {
            /// <summary>
            /// Turns a German day-month text plus a year into a sortable number of the form
            /// year.MMDD. Example: "5. März" with jear 2020 becomes "5 y3y", splits on 'y' into "5
            /// ", "3" and "", so tag=5 and monat=3, and the result is 2020 + 0.03 + 0.0005 =
            /// 2020.0305.
            /// </summary>
            public static double ConvertToDouble(string Date, int jear)
            {
                int tag = 0;
                int monat = 0;

                // Dots are removed first so that "5." parses as a day.
                Date = Date.Replace(".", "");
                Date = Date.Replace("Januar", "y1y").Replace("Februar", "y2y").Replace("März", "y3y").Replace("April", "y4y").Replace("Mai", "y5y").Replace("Juni", "y6y");
                Date = Date.Replace("Juli", "y7y").Replace("August", "y8y").Replace("September", "y9y").Replace("Oktober", "y10y").Replace("November", "y11y").Replace("Dezember", "y12y");

                // The 'y' markers put around the month number separate the day (before) from the
                // month (after).
                string[] split = Date.Split('y');



                if (split.Length > 0)
                {
                    // A blank day part leaves tag at 0, and text that fails to parse also gives 0.
                    if (split[0].Trim() != "") { tag=MFunctions.Int.TryParse(split[0].Trim()); }
                    if (split.Length > 1) { monat = MFunctions.Int.TryParse( split[1].Trim()); }
                }

                return jear + monat*0.01 + tag*0.0001;
            }
        }
        public class Arrays
        {
            public class Contains
            {
                /// <summary>
                /// With Trim set, an element matches if either its trimmed or its untrimmed form
                /// equals content. content itself is never trimmed.
                /// </summary>
                public static bool ArrayContainsAbsolute(string content, string[] array, bool Trim)
                {
                    foreach (string s in array)
                    {
                        if ((Trim == true && s.Trim() == content) || (s == content))
                        {
                            return true;
                        }

                    }
                    return false;
                }
            }

            /// <summary>
            /// Returns true only if every non-blank element, after trimming, occurs as a substring
            /// of data. Blank elements are ignored, so an empty or all-blank array gives true.
            /// </summary>
            public static bool DataContains(string[] array, string data)
            {
                foreach (string s in array)
                {
                    if (s.Trim() != "")
                    {
                        if (!data.Contains(s.Trim()))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            /// <summary>
            /// Null or empty input gives 0. Example: {3,1,2,4} sorts to {1,2,3,4}, and the even
            /// count gives (2+3)/2 = 2.5. With {5,1,3}, index 1 of {1,3,5} gives 3.
            /// </summary>
            public static double GetMedian(double[] array)
            {
                if (array == null)
                    return 0;

                int count = array.GetLength(0);
                if (count == 0)
                    return 0;

                // The array is sorted as a copy so that the caller's order is left unchanged.
                array = (double[])array.Clone();
                Array.Sort(array);

                if (count % 2 == 0)
                    return (array[count / 2 - 1] + array[count / 2]) / 2;

                return array[count / 2];

            }
            /// <summary>
            /// Concatenates elements beginn through end inclusive. end is clamped to the last
            /// index, so a length-3 array with end 10 stops at index 2. beginn is not clamped, and
            /// beginn greater than end gives an empty string.
            /// </summary>
            public static string ArrayToString(string[] array, int beginn, int end)
            {
                System.Text.StringBuilder res = new System.Text.StringBuilder();
                if (end > array.Length - 1) { end = array.Length - 1; }
                for (int i = beginn; i <= end; i++)
                {
                    res.Append(array[i]);
                }
                return res.ToString();
            }
            /// <summary>
            /// Changes the passed array in place and returns the same instance, not a copy. Empty
            /// strings are left untouched.
            /// </summary>
            public static string[] ArrayToUpper(string[] array)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] != "")
                    {
                        array[i] = array[i].ToUpper();
                    }
                }
                return array;
            }
            /// <summary>
            /// Changes the passed array in place, like ArrayToUpper, and returns the same instance.
            /// </summary>
            public static string[] ArrayToLower(string[] array)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] != "")
                    {
                        array[i] = array[i].ToLower();
                    }
                }
                return array;
            }
            /// <summary>
            /// Each value is formatted with the current culture's default double format.
            /// </summary>
            public static string[] DoubleToString(double[] array)
            {
                string[] result = new string[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    result[i] = array[i].ToString();
                }
                return result;
            }

        }
        public class WinForms
        {
            /// <summary>
            /// While an instance is alive, the control stops repainting. Create it in a using block
            /// around bulk changes so that Dispose turns painting back on.
            /// </summary>
            public class SuspendDrawingUpdate : IDisposable
            {
                private const int WM_SETREDRAW = 11;

                private readonly System.Windows.Forms.Control _control;
                private readonly System.Windows.Forms.NativeWindow _window;
                public int Iii { get; set; }

                public SuspendDrawingUpdate(System.Windows.Forms.Control control)
                {
                    _control = control;

                    // WM_SETREDRAW with wParam 0 tells the window to stop redrawing. Reading
                    // Handle creates the control's window handle if it does not exist yet.
                    var msgSuspendUpdate = System.Windows.Forms.Message.Create(_control.Handle, WM_SETREDRAW,
                        IntPtr.Zero, IntPtr.Zero);

                    _window = System.Windows.Forms.NativeWindow.FromHandle(_control.Handle);
                    _window.DefWndProc(ref msgSuspendUpdate);
                }

                public void Dispose()
                {
                    // wParam 1 turns redrawing back on. Invalidate then forces a repaint, because
                    // changes made while painting was off were never drawn.
                    var wparam = new IntPtr(1);
                    var msgResumeUpdate = System.Windows.Forms.Message.Create(_control.Handle, WM_SETREDRAW, wparam, IntPtr.Zero);

                    _window.DefWndProc(ref msgResumeUpdate);
                    _control.Invalidate();
                }
            }

            public class Forms
            {
                /// <summary>
                /// Builds a login dialog that compares the entered name and password with the given
                /// values. On a match it hides itself and shows targetForm. On a mismatch it shows
                /// the error in its title and clears the password box.
                /// </summary>
                public static System.Windows.Forms.Form DefaultPasswordForm(string username, string password, System.Windows.Forms.Form targetForm)
                {
                    Form form = new Form { Text = "Anmeldung", ClientSize = new System.Drawing.Size(260, 110), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen };
                    TextBox user = new TextBox { Name = "username", Location = new System.Drawing.Point(110, 12), Width = 135 };
                    TextBox pass = new TextBox { Name = "password", Location = new System.Drawing.Point(110, 42), Width = 135, UseSystemPasswordChar = true };
                    Button ok = new Button { Name = "ok", Text = "OK", Location = new System.Drawing.Point(170, 75) };
                    ok.Click += (s, e) =>
                    {
                        if (user.Text == username && pass.Text == password)
                        {
                            form.Hide();
                            // Closing targetForm also closes the hidden login form, so it does not
                            // stay open in the background.
                            targetForm.FormClosed += (s2, e2) => form.Close();
                            targetForm.Show();
                        }
                        else
                        {
                            form.Text = "Benutzername oder Passwort falsch";
                            pass.Clear();
                        }
                    };
                    form.Controls.AddRange(new Control[] { new Label { Text = "Benutzername", Location = new System.Drawing.Point(12, 15) }, user, new Label { Text = "Passwort", Location = new System.Drawing.Point(12, 45) }, pass, ok });
                    // Pressing Enter anywhere in the dialog triggers the OK check.
                    form.AcceptButton = ok;
                    return form;
                }
            }
        }
    }
}
