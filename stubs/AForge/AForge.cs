// Stand-in for the parts of AForge.NET (AForge.Video, AForge.Video.DirectShow, AForge.Controls)
// that 004 NordeTro calls (UI/PayOK.xaml.cs: photo after a DingDing payment). No registry serves
// AForge here, and there is no DirectShow: the device list holds no camera, so PayOK skips the
// camera exactly as on a till without one. Compiled into 004 with <Compile Include>.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame) { Frame = frame; }
        public Bitmap Frame { get; private set; }
    }

    /// <summary>A source of video frames.</summary>
    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;
        bool IsRunning { get; }
        void Start();
        void SignalToStop();
        void WaitForStop();
    }
}

namespace AForge.Video.DirectShow
{
    using AForge.Video;

    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString) { Name = name; MonikerString = monikerString; }
        public string Name { get; private set; }
        public string MonikerString { get; private set; }
    }

    /// <summary>Capture devices of a category; none exist without DirectShow.</summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
        }
    }

    public class VideoCapabilities
    {
        public Size FrameSize { get; set; }
        public int AverageFrameRate { get; set; }
    }

    /// <summary>A capture device opened by moniker; it delivers frames only from a real device.</summary>
    public class VideoCaptureDevice : IVideoSource
    {
        public VideoCaptureDevice(string deviceMoniker)
        {
            Source = deviceMoniker;
            VideoCapabilities = new VideoCapabilities[0];
        }
        public string Source { get; private set; }
        public VideoCapabilities[] VideoCapabilities { get; private set; }
        public VideoCapabilities VideoResolution { get; set; }
        public event NewFrameEventHandler NewFrame;
        public bool IsRunning { get; private set; }
        public void Start()
        {
            throw new InvalidOperationException("没有视频设备: " + Source);
        }
        public void SignalToStop() { IsRunning = false; }
        public void WaitForStop() { IsRunning = false; }
    }
}

namespace AForge.Controls
{
    using AForge.Video;

    /// <summary>Shows the frames of a video source and lets the owner edit each one first.</summary>
    public class VideoSourcePlayer : System.Windows.Forms.Control
    {
        public delegate void NewFrameHandler(object sender, ref Bitmap image);
        public event NewFrameHandler NewFrame;

        private IVideoSource videoSource;
        private Bitmap currentFrame;

        public IVideoSource VideoSource
        {
            get { return videoSource; }
            set
            {
                if (videoSource != null)
                {
                    videoSource.NewFrame -= videoSource_NewFrame;
                }
                videoSource = value;
                if (videoSource != null)
                {
                    videoSource.NewFrame += videoSource_NewFrame;
                }
            }
        }

        public bool IsRunning
        {
            get { return videoSource != null && videoSource.IsRunning; }
        }

        public void Start()
        {
            if (videoSource != null)
            {
                videoSource.Start();
            }
        }

        public void SignalToStop()
        {
            if (videoSource != null)
            {
                videoSource.SignalToStop();
            }
        }

        public void WaitForStop()
        {
            if (videoSource != null)
            {
                videoSource.WaitForStop();
            }
        }

        private void videoSource_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            Bitmap frame = (Bitmap)eventArgs.Frame.Clone();
            if (NewFrame != null)
            {
                NewFrame(this, ref frame);
            }
            Bitmap old = Interlocked.Exchange(ref currentFrame, frame);
            if (old != null)
            {
                old.Dispose();
            }
            Invalidate();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Bitmap frame = currentFrame;
            if (frame != null)
            {
                e.Graphics.DrawImage(frame, ClientRectangle);
            }
            base.OnPaint(e);
        }
    }
}
