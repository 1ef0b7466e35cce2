// The start: what the phone's own head did with LoadApplication(new App()), here on the text screen of stubs/.
namespace DM_Tools
{
    static class Program
    {
        /// <summary>
        /// The program lives inside this one call. When Run returns, Main returns and the process
        /// ends.
        /// </summary>
        static void Main() => Xamarin.Forms.TextMode.TextScreen.Run(new App());
    }
}
