using System;
using System.Configuration;

namespace TordeTec.Libraries
{
    /// <summary>
    /// These are mutable static fields shared across threads; the auto reply flags are read and
    /// written by the timer thread.
    /// </summary>
    public static class VariableClass
    {
        // Name of License Author
        public static String LicenseAuthor = "TordeTec";
        // Domain of Api, the appSettings key "ApiDomain" of the program's config when set
        public static String ApiDomain = ConfigurationManager.AppSettings["ApiDomain"] ?? "https://license-api.example/";
        // Version Name
        public static string Version = "1.3";
        // SQLVersion = initial version(1) + update table or modify table version(1)
        public static int SQLVersion = 3;
        // Auto send reply message status
        public static Boolean IsAutoReplyRunning = false;
        // Auto reply checking status
        public static Boolean IsAutoReplyChecking = false;
        // Force Stop Send Message flag
        public static Boolean ForceStopSendMessage = false;
        // Attachment Directory
        public static string AttachmentDirectory = "Resources/Attachments/";
        // Audio Directory
        public static string AudioDirectory = "Resources/Audios/";
        // License File Name
        public static string LicenseFileName = "gpu.dll";
        // Time License File Name
        public static string TimeLicenseFileName = "license.txt";
    }
}
