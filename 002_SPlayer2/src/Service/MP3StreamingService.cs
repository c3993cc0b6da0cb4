/*
 * Plays an internet MP3 stream by reading frames from an HTTP response and decoding them into a
 * BufferedWaveProvider that a player obtains through GetBufferedWaveProvider. StreamMp3 runs the
 * read loop until the stream ends, a read fails or EndStream sets IsExit, pausing while the buffer
 * is nearly full and raising BufferingEvent with the buffered seconds. Every 750 passes it also
 * sends a separate request with the Icy-MetaData header. GetMetaData skips audio up to the
 * icy-metaint offset and returns text from the metadata block, and ArtistTitleChangeEvent fires
 * when that text changes.
 */
using RalneNex.Util;
using NAudio.Wave;
using SPlayer2.Model.AppException;
using SPlayer2.Model.EventArg;
using SPlayer2.Model.Streaming;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace SPlayer2.Service
{
    /// <summary>
    /// インターネットストリーミング処理を管理するサービスクラス
    /// </summary>
    internal class MP3StreamingService
    {
        /// <summary>
        /// ストリーミング用 BUFFER秒数
        /// </summary>
        private const int BUFFER_SECONDS = 5;

        /// <summary>
        /// ストリーミング用 バッファリング通知の基準秒数
        /// </summary>
        private const double BUFFER_DEFINED_SECONDS = 4.7542857;

        private const string MP3STREAMINGSERVICE_ERR1 = "MP3StreamingServiceError";

        /// <summary>
        /// Continuation for the metadata request: any failure, including a faulted request
        /// surfacing through Result, is swallowed so the audio loop keeps running.
        /// </summary>
        async Task OnMetaDataResponse(Task<HttpResponseMessage> msg)
        {
            try
            {
                using HttpResponseMessage response = msg.Result;
                string? metaData = await GetMetaData(response);
                // Compares against the last title sent, so the event fires only on change;
                // currentMetaData starts empty, so an empty first result raises nothing.
                if (!currentMetaData.Equals(metaData))
                {
                    ArtistTitleChangeEventArgs args = new()
                    {
                        ArtistTitle = metaData
                    };
                    OnArtistTitleChangeEvent(args);
                    currentMetaData = metaData;
                }
            }
            catch (Exception)
            {
            }
        }

        private NAudio.Wave.BufferedWaveProvider bufferedWaveProvider;

        private volatile bool fullyDownloaded;

        private HttpClient httpClient;

        public event EventHandler<BufferingEventArgs> BufferingEvent = (c, e) => { };

        public event EventHandler<ArtistTitleChangeEventArgs> ArtistTitleChangeEvent = (c, e) => { };

        public bool Initialized
        {
            get;
            private set;
        }

        public bool IsExit
        {
            get;
            private set;
        }

        private const string ICY_METADATA = "Icy-MetaData";

        private const string ICY_METAINT = "icy-metaint";

        private const string ICY_METADATA_REQUEST = "1";

        private const int LOOPCOUNT_FOR_METADATA = 750;

        public async Task StreamMp3(string url)
        {
            this.fullyDownloaded = false;
            this.IsExit = false;
            httpClient = new HttpClient(new SocketsHttpHandler()
            {
                PlaintextStreamFilter = (filterContext, ct) =>
                {
                    // Every connection this client opens reads its plaintext through
                    // ShortCastHandler before HTTP parsing sees it.
                    return new ValueTask<Stream>(new ShortCastHandler(filterContext.PlaintextStream));
                }
            });

            httpClient.DefaultRequestHeaders.UserAgent.ParseAdd("Simple-Type Audio Player");
            httpClient.Timeout = TimeSpan.FromSeconds(60);
            Stream? responseStream = null;
            try
            {
                // Blocks until the response stream is available; any failure is rethrown as a
                // LightException whose message is looked up by the error key.
                responseStream = httpClient.GetStreamAsync(url).Result;
            }
            catch (Exception ex)
            {
                throw new LightException(XmlMessageUtil.GetMessageAsAid(MP3STREAMINGSERVICE_ERR1), ex);
            }
            // A 64 KiB scratch buffer, reused for the PCM of each decoded frame before it is
            // copied into the wave buffer.
            byte[] buffer = new byte[65536];
            NAudio.Wave.AcmMp3FrameDecompressor decompressor = null;
            try
            {
                using (responseStream)
                {
                    int loopCount = LOOPCOUNT_FOR_METADATA;
                    var readFullyStream = new ReadFullStream(responseStream);
                    do
                    {
                        // loopCount starts at 750, so the first pass requests metadata at once;
                        // the counter then resets to 0 and climbs by one per pass, giving a
                        // request every 750 passes.
                        if (loopCount == LOOPCOUNT_FOR_METADATA)
                        {
                            try
                            {
                                // The header is added only around this request and removed right
                                // after it is issued, so it does not stay on the client's
                                // defaults.
                                httpClient.DefaultRequestHeaders.Add(ICY_METADATA, ICY_METADATA_REQUEST);
                                Task<HttpResponseMessage>? response = httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
                                httpClient.DefaultRequestHeaders.Remove(ICY_METADATA);
                                response.ContinueWith(OnMetaDataResponse);
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                loopCount = 0;
                            }
                        }
                        if (this.bufferedWaveProvider != null)
                        {
                            // While the buffer is filling, listeners receive its buffered seconds
                            // against the 5-second capacity.
                            if (this.bufferedWaveProvider.BufferedDuration.TotalSeconds != BUFFER_DEFINED_SECONDS)
                            {
                                BufferingEventArgs bufferingargs = new()
                                {
                                    BufferSize = BUFFER_SECONDS,
                                    CurrentSize = this.bufferedWaveProvider.BufferedDuration.TotalSeconds
                                };
                                this.OnBufferingEvent(bufferingargs);
                            }
                        }
                        // バッファが満杯に近い場合は処理を休ませ、バッファを消化させる
                        if (this.IsBufferNearlyFull)
                        {
                            await Task.Delay(50);
                        }
                        else
                        {
                            Mp3Frame? frame = null;
                            try
                            {
                                // Frame loading runs on the thread pool, and the 10 ms delay after
                                // each frame spaces out reads.
                                await Task.Run(() =>
                                {
                                    frame = Mp3Frame.LoadFromStream(readFullyStream);
                                });
                                await Task.Delay(10);
                            }
                            catch (EndOfStreamException)
                            {
                                // End of stream marks the download complete; a WebException or a
                                // null frame ends the loop without setting that flag.
                                this.fullyDownloaded = true;
                                break;
                            }
                            catch (WebException)
                            {
                                break;
                            }

                            if (frame == null)
                            {
                                break;
                            }
                            // The decompressor and the wave buffer are built from the first
                            // frame's sample rate, channel mode and bit rate, and every later
                            // frame is decoded with them.
                            if (decompressor == null)
                            {
                                decompressor = CreateFrameDecompressor(frame);
                                this.bufferedWaveProvider = new BufferedWaveProvider(decompressor.OutputFormat) { BufferDuration = TimeSpan.FromSeconds(BUFFER_SECONDS) };
                            }
                            int decompressed = decompressor.DecompressFrame(frame, buffer, 0);
                            this.bufferedWaveProvider?.AddSamples(buffer, 0, decompressed);
                            // Initialized becomes true once the first decoded samples are in the
                            // buffer.
                            this.Initialized = true;
                        }
                        // Streamingの停止要求による終了
                        if (this.IsExit)
                        {
                            break;
                        }
                        loopCount++;
                    }
                    while (true);
                    decompressor?.Dispose();
                }
            }
            finally
            {
                decompressor?.Dispose();
                httpClient?.Dispose();
                // Set on every exit path, including exceptions, so callers can see that streaming
                // has stopped.
                this.IsExit = true;
            }
        }

        private static NAudio.Wave.AcmMp3FrameDecompressor CreateFrameDecompressor(Mp3Frame frame)
        {
            return new NAudio.Wave.AcmMp3FrameDecompressor(new Mp3WaveFormat(frame.SampleRate,
                frame.ChannelMode == NAudio.Wave.ChannelMode.Mono ? 1 : 2,
                frame.FrameLength,
                frame.BitRate));
        }

        public bool IsBufferNearlyFull
        {
            get
            {
                // Nearly full means less than a quarter second of free space; for 44.1 kHz 16-bit
                // stereo that is 176400 / 4 = 44100 bytes.
                return this.bufferedWaveProvider != null && this.bufferedWaveProvider.BufferLength - this.bufferedWaveProvider.BufferedBytes < this.bufferedWaveProvider.WaveFormat.AverageBytesPerSecond / 4;
            }
        }

        public void EndStream()
        {
            this.IsExit = true;
        }

        public BufferedWaveProvider GetBufferedWaveProvider()
        {
            return this.bufferedWaveProvider;
        }

        /// <summary>
        /// Returns an empty string when the status is not a success, the icy-metaint header is
        /// absent or empty, or the decoded text is shorter than 13 characters.
        /// </summary>
        private static async Task<string> GetMetaData(HttpResponseMessage message)
        {
            // 以下を参考に入手情報を抽出する
            // https://stackoverflow.com/questions/18711613/how-to-get-the-metadata-of-an-icecast-stream-and-parse-out-the-now-playing-info
            if (message.IsSuccessStatusCode)
            {
                if (message.Headers.TryGetValues(ICY_METAINT, out var headerValues))
                {
                    string? value = headerValues.First();
                    if (!string.IsNullOrEmpty(value))
                    {
                        int metadataInterval = int.Parse(value);
                        using var stream = await message.Content.ReadAsStreamAsync();
                        int readChunkLength = 10;
                        byte[] charBuffer = new byte[readChunkLength];
                        int lengthRead = 0;
                        int step = metadataInterval;
                        do
                        {
                            // Audio is read and discarded in 10-byte chunks up to the interval,
                            // and the last chunk is shortened so reading stops exactly at it: with
                            // an interval of 16000 and 15995 bytes read, the final chunk is 5.
                            if (lengthRead + 10 <= metadataInterval)
                            {
                                readChunkLength = 10;
                            }
                            else
                            {
                                readChunkLength = metadataInterval - lengthRead;
                            }
                            // charBufferにデータをreadChunkだけ書き込む step分進める
                            int read = stream.Read(charBuffer, 0, readChunkLength);
                            // Stops skipping when the stream returns no data.
                            if (read <= 0 && readChunkLength > 0)
                            {
                                break;
                            }
                            lengthRead += read;
                            step -= read;
                        } while (step > 0);
                        // The byte after the audio block gives the metadata length in 16-byte
                        // units; a value of 2 means 32 bytes follow.
                        int len = stream.ReadByte() * 16;
                        byte[] metadataBytes = new byte[len];
                        await stream.ReadExactlyAsync(metadataBytes.AsMemory(0, len));
                        string? metadataStr = TagLib.Utils.MultiLanguageUtilV1.GetString(metadataBytes);
                        if (!string.IsNullOrEmpty(metadataStr) && metadataStr.Length >= 13)
                        {
                            string[] spl = metadataStr.Split(";");
                            // Keeps only the first ";"-separated field, drops its first 13
                            // characters and its last one, and returns the rest as the artist and
                            // title text.
                            return spl[0].Substring(13, spl[0].Length - 13 - 1);
                        }
                        return string.Empty;
                    }
                    return string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        private void OnBufferingEvent(BufferingEventArgs e)
        {
            this.BufferingEvent?.Invoke(this, e);
        }

        private void OnArtistTitleChangeEvent(ArtistTitleChangeEventArgs e)
        {
            this.ArtistTitleChangeEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Last text passed to ArtistTitleChangeEvent, updated only inside OnMetaDataResponse.
        /// </summary>
        private string currentMetaData = string.Empty;
    }
}
