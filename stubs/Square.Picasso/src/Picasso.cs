/*
 * Stand-in for Square.Picasso: Picasso.With(context).Load(uri).Into(imageView) loads the image at the URI
 * (http(s) or a file path) off the main thread, decodes it and sets it on the image view on the main thread.
 * An image that cannot be had leaves the view as it was.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;

namespace Square.Picasso
{
    public class Picasso : Java.Lang.Object
    {
        private static readonly HttpClient _client = new HttpClient();

        private Picasso()
        {
        }

        public static Picasso With(Context context)
        {
            return new Picasso();
        }

        public RequestCreator Load(string path)
        {
            return new RequestCreator(path);
        }

        public class RequestCreator : Java.Lang.Object
        {
            private readonly string _path;

            internal RequestCreator(string path)
            {
                _path = path;
            }

            public void Into(ImageView target)
            {
                if (string.IsNullOrEmpty(_path))
                {
                    return;
                }
                Task.Run(async () =>
                {
                    try
                    {
                        byte[] data = Uri.TryCreate(_path, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http")
                            ? await _client.GetByteArrayAsync(uri)
                            : await File.ReadAllBytesAsync(_path);
                        var bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length);
                        if (bitmap != null)
                        {
                            new Handler(Looper.MainLooper).Post(() => target.SetImageBitmap(bitmap));
                        }
                    }
                    catch (Exception e) when (e is IOException || e is HttpRequestException || e is UnauthorizedAccessException)
                    {
                        Android.Util.Log.Warn("Picasso", "Could not load " + _path + ": " + e.Message);
                    }
                });
            }
        }
    }
}
