// Stand-in for CameraX, ML Kit barcode scanning and Guava's ListenableFuture (Xamarin.AndroidX.Camera.*, Xamarin.Google.MLKit.BarcodeScanning, Xamarin.Google.Guava.ListenableFuture): there is no camera, so no frame reaches the analyzer and a scan finds no barcode.
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Lifecycle;
using Java.Util.Concurrent;

namespace Google.Common.Util.Concurrent
{
    /// <summary>
    /// CameraX controller, preview view and ML Kit barcode types with no camera or detector behind
    /// them, so frames never arrive and a scan finds no barcode.
    /// </summary>
    public interface IListenableFuture : IJavaObject
    {
        bool IsCancelled { get; }

        bool Cancel(bool mayInterruptIfRunning);
    }
}

namespace AndroidX.Camera.Core
{
    public sealed class CameraSelector : Java.Lang.Object
    {
        CameraSelector(int lensFacing) => LensFacing = lensFacing;

        public int LensFacing { get; }

        public static CameraSelector DefaultBackCamera { get; } = new CameraSelector(1);
    }

    public interface IImageInfo : IJavaObject
    {
        int RotationDegrees { get; }
    }

    public interface IImageProxy : IJavaObject
    {
        global::Android.Media.Image? Image { get; }

        IImageInfo ImageInfo { get; }

        void Close();
    }

    public sealed class ImageAnalysis : Java.Lang.Object
    {
        public const int CoordinateSystemViewReferenced = 1;

        // No frame ever comes to it here (there is no camera).
        public interface IAnalyzer : IJavaObject
        {
        }
    }
}

namespace AndroidX.Camera.Lifecycle
{
    public sealed class ProcessCameraProvider : Java.Lang.Object
    {
        /// <summary>
        /// Does nothing here; CameraX unbinds every use case from its lifecycle.
        /// </summary>
        public void UnbindAll()
        {
        }
    }
}

namespace AndroidX.Camera.View
{
    public abstract class CameraController : Java.Lang.Object
    {
        public Core.CameraSelector? CameraSelector { get; set; }

        public OutputSize? ImageAnalysisTargetSize { get; set; }

        public Core.ImageAnalysis.IAnalyzer? Analyzer { get; private set; }

        public bool TorchEnabled { get; private set; }

        /// <summary>
        /// The executor is ignored and the analyzer is only stored; CameraX calls it on that
        /// executor for each frame.
        /// </summary>
        public void SetImageAnalysisAnalyzer(IExecutor executor, Core.ImageAnalysis.IAnalyzer analyzer) => Analyzer = analyzer;

        /// <summary>
        /// Only records the flag and returns a future that is already done; CameraX turns the
        /// camera's torch on or off and completes the future once that is applied.
        /// </summary>
        public Google.Common.Util.Concurrent.IListenableFuture EnableTorch(bool torchEnabled)
        {
            TorchEnabled = torchEnabled;
            return new DoneFuture();
        }

        public sealed class OutputSize : Java.Lang.Object
        {
            public OutputSize(Size size) => Resolution = size;

            public Size Resolution { get; }
        }

        sealed class DoneFuture : Java.Lang.Object, Google.Common.Util.Concurrent.IListenableFuture
        {
            public bool IsCancelled => false;

            public bool Cancel(bool mayInterruptIfRunning) => false;
        }
    }

    public sealed class LifecycleCameraController : CameraController
    {
        public LifecycleCameraController(Context context)
        {
        }

        public ILifecycleOwner? LifecycleOwner { get; private set; }

        /// <summary>
        /// Only stores the owner; CameraX starts the camera and binds its use cases to that
        /// lifecycle.
        /// </summary>
        public void BindToLifecycle(ILifecycleOwner lifecycleOwner) => LifecycleOwner = lifecycleOwner;

        public void Unbind() => LifecycleOwner = null;
    }

    public class PreviewView : global::Android.Widget.FrameLayout
    {
        public PreviewView(Context? context) : base(context)
        {
        }

        public CameraController? Controller { get; set; }

        public ImplementationMode Mode { get; private set; }

        public void SetImplementationMode(ImplementationMode implementationMode) => Mode = implementationMode;

        public enum ImplementationMode
        {
            Compatible = 1,
        }
    }
}

namespace Xamarin.Google.MLKit.Vision.Common
{
    public sealed class InputImage : Java.Lang.Object
    {
        InputImage(global::Android.Media.Image? image, int rotationDegrees)
        {
            Image = image;
            RotationDegrees = rotationDegrees;
        }

        public global::Android.Media.Image? Image { get; }

        public int RotationDegrees { get; }

        public static InputImage FromMediaImage(global::Android.Media.Image? image, int rotationDegrees) => new InputImage(image, rotationDegrees);
    }
}

namespace Xamarin.Google.MLKit.Vision.Barcode.Common
{
    public class Barcode : Java.Lang.Object
    {
        public const int FormatCode128 = 1;
        public const int FormatQrCode = 256;
        public const int FormatEan13 = 32;

        public string? RawValue { get; }
    }
}

namespace Xamarin.Google.MLKit.Vision.BarCode
{
    public interface IBarcodeScanner : IJavaObject
    {
        global::Android.Gms.Tasks.Task Process(Vision.Common.InputImage image);
    }

    public sealed class BarcodeScannerOptions : Java.Lang.Object
    {
        BarcodeScannerOptions(int[] formats) => Formats = formats;

        public int[] Formats { get; }

        public sealed class Builder : Java.Lang.Object
        {
            int[] _formats = [];

            public Builder SetBarcodeFormats(int format, params int[] moreFormats)
            {
                _formats = [format, .. moreFormats];
                return this;
            }

            public BarcodeScannerOptions Build() => new BarcodeScannerOptions(_formats);
        }
    }

    public static class BarcodeScanning
    {
        /// <summary>
        /// The options are ignored here, while ML Kit detects only the formats they name.
        /// </summary>
        public static IBarcodeScanner GetClient(BarcodeScannerOptions options) => new Scanner();

        // An image with no picture holds no barcode.
        sealed class Scanner : Java.Lang.Object, IBarcodeScanner
        {
            /// <summary>
            /// Completes at once with an empty list whatever the image, while ML Kit runs detection
            /// and completes the task later with the barcodes it found.
            /// </summary>
            public global::Android.Gms.Tasks.Task Process(Vision.Common.InputImage image) => new global::Android.Gms.Tasks.Task(new Java.Util.ArrayList());
        }
    }
}
