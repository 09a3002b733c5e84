/*
 * Scans barcodes with the back camera through CameraX and ML Kit and writes each decoded raw value
 * into ViewModel.Code. OnViewCreated registers the camera-permission launcher, lays a dimmed
 * overlay with a rounded cutout over the layout, and wires the torch and back buttons. OnResume
 * adds a PreviewView once per view and calls StartScanning. StartScanning either builds a
 * LifecycleCameraController with a BarcodeAnalyzer or runs the permission flow, and OnPause calls
 * StopScanning to unbind it. Frames reach BarcodeAnalyzer.Analyze, which hands each one to ML Kit
 * and closes it when the async result arrives.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.Camera.Core;
using AndroidX.Camera.Lifecycle;
using AndroidX.Camera.View;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Geocoding;
using Google.Common.Util.Concurrent;
using Java.Util.Concurrent;
using Talvotor.Android.Callbacks;
using Talvotor.Android.Extensions;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.Services.UserDialogs;
using Talvotor.Core.ViewModels.CodeScanner;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Xamarin.Google.MLKit.Vision.BarCode;
using Xamarin.Google.MLKit.Vision.Common;
using ZXing;
using ZXing.Common;
using Android.Graphics;
using Java.Interop;
using Java.Lang;
using Exception = System.Exception;
using Console = System.Console;
using Debug = System.Diagnostics.Debug;
using Talvotor.Android.Controls.Popup;
using Xamarin.Google.MLKit.Vision.Barcode.Common;
using Environment = Android.OS.Environment;
using Size = Android.Util.Size;
using static AndroidX.Camera.Core.ImageAnalysis;

namespace Talvotor.Android.Views.CodeScanner
{
    public class CodeScannerFragment : BaseModalFragment<CodeScannerViewModel>
    {
        private IExecutorService _executorService;
        private IListenableFuture _cameraFuture;
        private ProcessCameraProvider _cameraProvider;
        private LifecycleCameraController _cameraController;
        private ActivityResultLauncher _cameraPermissionActivityResultLauncher;
        private PreviewView _cameraView;
        private FrameLayout _scannerView;
        private ImageButton _backButton;
        private ImageButton _flashButton;

        protected IUserDialogs UserDialogs { get; init; }

        public CodeScannerFragment()
            : base(Resource.Layout.code_scanner, int.MinValue)
        {
            // Resolved from the MvvmCross container at construction, so IUserDialogs must be
            // registered before the fragment is created.
            UserDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // A granted permission starts the camera. A denial asks nothing more here: asking again
            // at once would be denied at once, for good, once the user chose "don't ask again".
            _cameraPermissionActivityResultLauncher = RegisterForActivityResult(new ActivityResultContracts.RequestPermission(),
                new ActivityResultCallback<Java.Lang.Boolean>(granted =>
                {
                    if (granted.BooleanValue())
                        StartScanning();
                }));

            // The mask function runs at draw time with the overlay's measured size. If
            // DpToPx(16f), DpToPx(32f) and DpToPx(84f) return 48, 96 and 252, a 1080 by 1920 view
            // gives size 984 and a cutout from (48, 538.8) to (1032, 1129.2). That is a 16 dp
            // margin on each side, a height of 0.6 of the width, and a centre on the height less
            // 84 dp.
            var overlayView = new ScannerOverlayView(Context!, makeMaskRect: v =>
            {
                var width = v.MeasuredWidth;
                var height = v.MeasuredHeight;

                var size = width - AndroidExtensions.DpToPx(32f);
                var squareSize = size * 0.6f;
                var left = AndroidExtensions.DpToPx(16f);
                var right = left + size;
                var top = (height - AndroidExtensions.DpToPx(84f)) * 0.5f - squareSize * 0.5f;
                var bottom = top + squareSize;
                return new global::Android.Graphics.RectF(left, top, right, bottom);

            }) { Alpha = 0.55f };
            // Black at alpha 0.55 dims the preview everywhere except the cutout, which Draw clips
            // out.
            overlayView.SetBackgroundColor(Color.Black);

            var root = view.FindViewById<FrameLayout>(Resource.Id.root)!;
            // Appended after root's existing children, so it draws above them.
            root.AddView(overlayView, new ViewGroup.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.MatchParent));

            _scannerView = view.FindViewById<FrameLayout>(Resource.Id.codeScanner_scannerView);

            _flashButton = view.FindViewById<ImageButton>(Resource.Id.codeScanner_flashlightButton);
            // Subscribed with a named method so OnDestroyView can unsubscribe it.
            _flashButton.Click += FlashClicked;


            _backButton = view.FindViewById<ImageButton>(Resource.Id.nav_back_button);
            _backButton.Click += (sender, args) =>
            {
                // Routes the layout's own back button into BackNavigationClick, passing fresh
                // empty NavigationClickEventArgs.
                BackNavigationClick(sender, new AndroidX.AppCompat.Widget.Toolbar.NavigationClickEventArgs());
            };
        }

        /// <summary>
        /// Unsubscribes so the handler no longer refers to a destroyed view, and lets go of the
        /// preview that was in it, so the next view gets a preview of its own.
        /// </summary>
        public override void OnDestroyView()
        {
            if (_flashButton != null)
            {
                _flashButton.Click -= FlashClicked;
                _flashButton = null;
            }
            _cameraView = null;

            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();

            try
            {
                // The preview is created once per view and kept across pause and resume; it is only
                // rebuilt if the field is null.
                if (_cameraView == null)
                {
                    _cameraView = new PreviewView(Context);
                    // Compatible mode makes PreviewView render through a TextureView.
                    _cameraView.SetImplementationMode(PreviewView.ImplementationMode.Compatible);
                    _scannerView.AddView(_cameraView, new ViewGroup.MarginLayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.MatchParent));
                }
            }
            catch (Exception ex)
            {

            }

            // Runs on every resume after the preview exists, because StartScanning hands its new
            // controller to _cameraView.
            StartScanning();
        }

        public override void OnPause()
        {
            StopScanning();
            base.OnPause();
        }

        /// <summary>
        /// Holds the torch state the last toggle asked for; the button's Selected state follows it.
        /// </summary>
        private bool _flashlightEnabled;
        private void FlashClicked(object sender, EventArgs ev)
        {
            // A torch toggle before the camera is started does nothing.
            if (_cameraController is null)
            {
                return;
            }

            if (_flashlightEnabled)
            {
                _cameraController.EnableTorch(false);
            }
            else
            {
                _cameraController.EnableTorch(true);
            }

            _flashlightEnabled = !_flashlightEnabled;
            _flashButton.Selected = _flashlightEnabled;
        }

        private void StartScanning()
        {
            if (ContextCompat.CheckSelfPermission(Context!, global::Android.Manifest.Permission.Camera) == global::Android.Content.PM.Permission.Granted)
            {
                try
                {
                    // Each call makes a fresh controller and replaces the field.
                    _cameraController = new LifecycleCameraController(Context!);
                    _cameraController.CameraSelector = CameraSelector.DefaultBackCamera;
                    // Asks CameraX for 1080 by 1920 analysis frames.
                    _cameraController.ImageAnalysisTargetSize = new CameraController.OutputSize(new Size(1080, 1920));
                    // The main executor runs Analyze on the UI thread. The ML Kit completion
                    // listener, added without an executor, also runs on the main thread, so
                    // ViewModel.Code is set there.
                    _cameraController.SetImageAnalysisAnalyzer(ContextCompat.GetMainExecutor(Context!),
                        new BarcodeAnalyzer(result =>
                        {
                            ViewModel.Code = result;
                        }));
                    // Binding to the fragment lets CameraX open and close the camera with the
                    // fragment's lifecycle; the branch above has checked camera permission, which
                    // this needs.
                    _cameraController.BindToLifecycle(this);
                    // Attaching the controller shows its preview in _cameraView, the view that
                    // OnResume creates.
                    _cameraView.Controller = _cameraController;
                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                // ShouldShowRequestPermissionRationale is true after an earlier denial without
                // "don't ask again"; in that case a two-button dialog offers this app's settings
                // page instead of asking again.
                if (ShouldShowRequestPermissionRationale(global::Android.Manifest.Permission.Camera))
                {
                    UserDialogs.TwoButtons("Требуется доступ к камере!", "Открыть настройки", "Отмена", () =>
                    {
                        // The "package:" prefix plus the package name addresses this app's details
                        // page in system settings.
                        var intent = new Intent(
                            global::Android.Provider.Settings.ActionApplicationDetailsSettings,
                            global::Android.Net.Uri.Parse("package:" + global::Android.App.Application.Context.PackageName));

                        try
                        {
                            StartActivity(intent);
                        }
                        catch { }
                    });
                }
                else
                {
                    // With no rationale due, as on a first request, the system permission dialog
                    // is shown, and the registered callback starts scanning once access is
                    // granted.
                    _cameraPermissionActivityResultLauncher.Launch(new Java.Lang.String(global::Android.Manifest.Permission.Camera));
                }
            }
        }

        private void StopScanning()
        {
            _cameraProvider?.UnbindAll();
            _cameraProvider = null;

            if (!_executorService?.IsShutdown != false)
            {
                _executorService?.Shutdown();
            }

            _executorService = null;

            if (_cameraFuture?.IsCancelled == false)
            {
                _cameraFuture?.Cancel(true);
            }

            _cameraFuture = null;
            // Unbinding the controller stops preview and analysis, and StartScanning makes a new
            // one on the next resume. Every step is null-conditional, so a call before any start
            // does nothing.
            _cameraController?.Unbind();
        }

        /// <summary>
        /// A full-size view whose drawing covers everything except a rounded rectangle supplied by
        /// its owner.
        /// </summary>
        private class ScannerOverlayView : View
        {
            private readonly Func<View, global::Android.Graphics.RectF> _makeMaskRect;
            public ScannerOverlayView(Context context, Func<View, global::Android.Graphics.RectF> makeMaskRect) : base(context)
            {
                _makeMaskRect = makeMaskRect;
            }

            public override void Draw(global::Android.Graphics.Canvas canvas)
            {
                var path = new global::Android.Graphics.Path();
                var cornerRadius = AndroidExtensions.GetDimensionInPxF(Context, Resource.Dimension.regular_rounded_corner_radius);
                path.AddRoundRect(
                    _makeMaskRect?.Invoke(this) ?? new global::Android.Graphics.RectF(),
                    cornerRadius, cornerRadius, global::Android.Graphics.Path.Direction.Cw);
                // Clipping out the rounded rectangle before base.Draw means the background is
                // painted only around it, which leaves the cutout see-through. Without a mask
                // function the rectangle is empty, so nothing is clipped.
                canvas.ClipOutPath(path);
                base.Draw(canvas);
            }
        }

        /// <summary>
        /// A CameraX analyzer that feeds frames to an ML Kit scanner limited to EAN-13, QR and Code
        /// 128, and reports raw values through the callback.
        /// </summary>
        private class BarcodeAnalyzer : Java.Lang.Object, IAnalyzer
        {
            private readonly IBarcodeScanner _scanner;
            private readonly Action<string> _analyzerCallback;
            public Size DefaultTargetResolution => new Size(720, 1280);
            /// <summary>
            /// With a view-referenced coordinate system, CameraX passes a transform to
            /// UpdateTransform; it is left empty because only raw values are used.
            /// </summary>
            public int TargetCoordinateSystem => ImageAnalysis.CoordinateSystemViewReferenced;

            public BarcodeAnalyzer(Action<string> analyzerCallback)
            {
                var options = new BarcodeScannerOptions.Builder()
                    .SetBarcodeFormats(Barcode.FormatEan13, Barcode.FormatQrCode, Barcode.FormatCode128)
                    .Build();

                _scanner = BarcodeScanning.GetClient(options);
                _analyzerCallback = analyzerCallback;
            }

            public void Analyze(IImageProxy imageProxy)
            {
                // The rotation goes with the frame so ML Kit can read codes whatever the device
                // orientation.
                var image = InputImage.FromMediaImage(imageProxy.Image, imageProxy.ImageInfo.RotationDegrees);

                _scanner.Process(image)
                    .AddOnCompleteListener(new OnCompleteListener(result =>
                    {
                        try
                        {
                            if (result is null)
                            {
                                return;
                            }
                            // On success the result is an ArrayList of Barcode objects. Each code
                            // found in the frame is reported in turn, so with several codes the
                            // last one written to ViewModel.Code stands.
                            var list = result.JavaCast<Java.Util.ArrayList>();

                            if (list.IsEmpty)
                            {
                                return;
                            }

                            foreach (var item in list.ToArray())
                            {
                                var barcode = item.JavaCast<Barcode>();
                                _analyzerCallback?.Invoke(barcode.RawValue);
                            }
                        }
                        catch
                        {
                            // Any exception while reading the list only logs a line; the frame is
                            // still closed below.
                            Console.WriteLine("Code scanning error");
                        }
                        finally
                        {
                            // Closing the frame lets CameraX send the next one. It runs after a
                            // failed task too, which OnComplete reports as a null result.
                            imageProxy.Close();
                        }
                    }));
            }

            public void UpdateTransform(Matrix matrix) { }

            /// <summary>
            /// Bridges a Play services task completion to a C# action. task.Result is read only
            /// when IsSuccessful is true, because reading it after a failure throws.
            /// </summary>
            private class OnCompleteListener : Java.Lang.Object, global::Android.Gms.Tasks.IOnCompleteListener
            {
                private readonly Action<Java.Lang.Object> _completeCallback;

                public OnCompleteListener(Action<Java.Lang.Object> completeCallback)
                {
                    _completeCallback = completeCallback;
                }

                public void OnComplete(global::Android.Gms.Tasks.Task task)
                {
                    _completeCallback?.Invoke(task.IsSuccessful ? task.Result : null);
                }
            }
        }
    }
}
