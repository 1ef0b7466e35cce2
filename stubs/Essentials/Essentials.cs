// Stand-in for Xamarin.Essentials (not served here): the app's data folder, and the clipboard, browser,
// e-mail and vibration, which report what they do on the text screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.TextMode;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>A folder under the user's local data folder, made on first use.</summary>
        public static string AppDataDirectory
        {
            get
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                    Environment.SpecialFolderOption.Create), "DM_Tools");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }

    public static class Clipboard
    {
        /// <summary>
        /// Held only in this field, not in the system clipboard as in Xamarin.Essentials, so
        /// GetTextAsync returns null until SetTextAsync has run.
        /// </summary>
        static string text;

        public static Task SetTextAsync(string value)
        {
            text = value;
            TextScreen.Report("Copied to the clipboard:" + Environment.NewLine + value);
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(text);
    }

    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Browser
    {
        /// <summary>
        /// launchMode is ignored and true is always returned.
        /// </summary>
        public static Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            TextScreen.Report("Opened in the browser: " + uri);
            return Task.FromResult(true);
        }
    }

    public class EmailAttachment
    {
        public string FullPath { get; }
        public string ContentType { get; }

        public EmailAttachment(string fullPath, string contentType)
        {
            FullPath = fullPath;
            ContentType = contentType;
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<EmailAttachment> Attachments { get; set; } = new List<EmailAttachment>();
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            TextScreen.Report("E-mail composed: \"" + message.Subject + "\", attached: "
                + string.Join(", ", message.Attachments.Select(a => a.FullPath)));
            return Task.CompletedTask;
        }
    }

    public static class Vibration
    {
        public static void Vibrate(double duration) => TextScreen.Report("Vibrating for " + duration + " ms");
    }
}
