using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using RalneNex.Controller;
using SPlayer2.Model;
using SPlayer2.View;
using SPlayer2.ViewModel;

namespace SPlayer2.Control
{
   class AboutWindowController : AbstractController<AboutWindowViewModel>
   {
      /// <summary>
      /// Runs after the window has rendered. Each entry pairs a display name, one of the label
      /// constants below and the full license text, and the list keeps the order in which the
      /// entries are added.
      /// </summary>
      public void ContentRenderedCommand()
      {
         var licenseDatas = new List<LicenseItem>();

         var license = new LicenseItem()
         {
            SoftwareName = "NAudio",
            LicenseType = LICENSE_MIT,
            LicenseText = AppResource.LicenseNAudio
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "NAudio.Vorbis",
            LicenseType = LICENSE_MIT,
            LicenseText = AppResource.LicenseNAudioVorbis
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "TagLibSharp",
            LicenseType = LICENSE_LGPL21_ONLY,
            LicenseText = AppResource.LicenseTagLibSharp
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "Microsoft.Xaml.Behaviors.Wpf",
            LicenseType = LICENSE_MIT,
            LicenseText = AppResource.LicenseBehaviors
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "MarkupExtensionsForEvents",
            LicenseType = LICENSE_MIT,
            LicenseText = AppResource.LicenseMarkup
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "System.Management",
            LicenseType = LICENSE_MIT,
            LicenseText = AppResource.LicenseMicrosoftDotNet
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "RadioBrowser.NET",
            LicenseType = LICENSE_GPLv3,
            LicenseText = AppResource.LICENSE_RadioBrowser_NET
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "SkiaSharp",
            LicenseType = LICENSE_MIT,
            LicenseText = AppResource.LicenseSkiaSharp
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "OpenTK",
            LicenseType = LICENSE_MIT,
            LicenseText = AppResource.LICENSE_OpenTK
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "libFlac",
            LicenseType = LICENSE_BSD,
            LicenseText = AppResource.License_libflac
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "libOgg",
            LicenseType = LICENSE_BSD,
            LicenseText = AppResource.License_libOgg
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "libOpus",
            LicenseType = LICENSE_BSD,
            LicenseText = AppResource.License_libOpus
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "libVorbis",
            LicenseType = LICENSE_BSD,
            LicenseText = AppResource.License_libvorbis
         };

         licenseDatas.Add(license);

         license = new LicenseItem()
         {
            SoftwareName = "libsndfile",
            LicenseType = LICENSE_LGPL21,
            LicenseText = AppResource.License_libsndfile
         };

         licenseDatas.Add(license);

         // The list is handed over only once it is complete, so the view model receives all
         // fourteen entries in a single assignment.
         ViewModel.LicanseDatas = licenseDatas;

         var assembly = Assembly.GetEntryAssembly();
         if (assembly != null)
         {
            // Reads the version resource of the assembly file on disk, so the window shows
            // FileVersion rather than the assembly version.
            var versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            if (versionInfo != null)
            {
               ViewModel.VersionText = versionInfo.FileVersion;
               ViewModel.CopyRightText = versionInfo.LegalCopyright;
            }
         }         
      }
      
      public void SelectionChangedCommand()
      {
         // Acts only when an item is selected. The IsSelected flag on that item is cleared, while
         // SelectedItem itself is left as it is.
         if (ViewModel.SelectedItem != null)
         {
            ViewModel.SelectedItem.IsSelected = false;
         }
      }

      /// <summary>
      /// Static, so it does not touch the view model. UseShellExecute hands the address to the
      /// operating system's default handler; without it, Process.Start would try to run the address
      /// as an executable and fail.
      /// </summary>
      public static void GotoJalvaZaCommand()
      {
         var psi = new ProcessStartInfo("https://www.vendor.example/")
         {
            UseShellExecute = true
         };

         Process.Start(psi);
      }
      
      /// <summary>
      /// Closes the window through the base controller's close event. Nothing is saved or returned.
      /// </summary>
      public void OkCommand()
      {
         RaiseCloseWindowEvent();
      }

      /// <summary>
      /// Labels shown as the license type of each entry. They are compared only as text, so
      /// LGPL-2.1-only and LGPL-2.1 appear as two different types.
      /// </summary>
      private const string LICENSE_MIT = "MIT license";
      private const string LICENSE_APACHE20 = "Apache-2.0 license";
      private const string LICENSE_CUSTOM = "Custom License";
      private const string LICENSE_LGPL21_ONLY = "LGPL-2.1-only";
      private const string LICENSE_LGPL21 = "LGPL-2.1";
      private const string LICENSE_GPLv3 = "GPL v3";
      private const string LICENSE_BSD = "BSD";
   }
}
