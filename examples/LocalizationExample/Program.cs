using System;
using System.Globalization;
using System.Windows.Controls;
using De.Lantavo.Common.Localization;

namespace LocalizationExample
{
    /// <summary>
    /// Uses the library as an application does: shows a few texts in each available language, then
    /// looks up a key that the catalogue lacks. Runs on Windows with .NET Framework 4.8.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            SelvoMexExtensions.DefineTracing((level, exception, issue, parameters) =>
                Console.WriteLine("[{0}] {1}", level, String.Format(CultureInfo.InvariantCulture, issue, parameters ?? new object[0])));

            foreach (LantavoCultureWrapper culture in SelvoMex.AvailableCultures)
            {
                SelvoMex.SetCurrentCulture(culture, false);
                LantavoConversion.SetCurrentSystemToFallbackSystem();

                TextBlock textBlock = new TextBlock();
                new LabelForButtonExtension { Button = SelvoMexButton.Save }.SetBinding(textBlock, TextBlock.TextProperty);

                Console.WriteLine("Culture:      {0}", culture);
                Console.WriteLine("Save button:  {0}", Loc.LabelForButton(SelvoMexButton.Save));
                Console.WriteLine("true as text: {0}", Loc.ConvertBooleanToOnOffText(true));
                Console.WriteLine("215.9 mm:     {0}", LantavoConversionTools.MakeLengthString(215.9));
                Console.WriteLine("TextBlock:    {0}", textBlock.Text);
                Console.WriteLine();
            }

            // The catalogue lacks this key: the lookup gives "Key: Example_Missing_Key", and the
            // report traces a warning.
            Console.WriteLine("Missing key:  {0}", Loc.ValueFor("Example_Missing_Key"));
        }
    }
}
