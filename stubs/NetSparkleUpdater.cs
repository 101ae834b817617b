// Stand-in for NetSparkleUpdater (the software update service), which is not served here.
// Plain, no network: the update feed cannot be reached, so a check asked for by the user fails with
// that message. WPF does not run here, so the UI factory takes the icon as it is.
using System;
using System.Drawing;

namespace NetSparkleUpdater.Enums
{
    public enum SecurityMode
    {
        Unsafe,
        UseIfPossible,
        Strict,
        OnlyVerifySoftwareDownloads
    }
}

namespace NetSparkleUpdater.SignatureVerifiers
{
    public class Ed25519Checker
    {
        public Ed25519Checker(Enums.SecurityMode mode, string publicKey, string publicKeyFile)
        {
        }
    }
}

namespace NetSparkleUpdater.UI.WPF
{
    public class UIFactory
    {
        public UIFactory(Icon applicationIcon)
        {
        }
    }

    public static class IconExtensions
    {
        public static Icon ToImageSource(this Icon icon)
        {
            return icon;
        }
    }
}

namespace NetSparkleUpdater
{
    public class SparkleUpdater
    {
        public SparkleUpdater(string appcastUrl, SignatureVerifiers.Ed25519Checker signatureVerifier)
        {
            AppCastUrl = appcastUrl;
        }

        public string AppCastUrl { get; set; }
        public UI.WPF.UIFactory UIFactory { get; set; }
        public bool RelaunchAfterUpdate { get; set; }
        public string CustomInstallerArguments { get; set; }
        public void StartLoop(bool doInitialCheck)
        {
        }

        public void StopLoop()
        {
        }

        public void CheckForUpdatesAtUserRequest()
        {
            throw new InvalidOperationException("The update feed " + AppCastUrl + " cannot be reached: there is no update service here.");
        }
    }
}
