/*
 * Runs Tesseract OCR over a bitmap and streams the recognized words asynchronously. The
 * constructor looks in the tessdata folder beside the application for train data files and builds
 * one static engine covering all their languages. RecognizeStrings lets one caller at a time use
 * that engine through a static semaphore. It extracts the page text, splits it into words with a
 * regex and pushes them into a buffer. The caller drains the buffer only after the lock is
 * released.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks.Dataflow;
using Serilog;
using Tesseract;

namespace Horizon.Searching
{
    public class OcrEngine
    {
        /// <summary>
        /// Admits one caller at a time, so the shared engine and stopwatch serve a single
        /// recognition at once.
        /// </summary>
        private static readonly SemaphoreSlim _tesseractSemaphoreSlim = new SemaphoreSlim(1, 1);

        private static readonly Stopwatch _tesseractStopWatch = new Stopwatch();

        /// <summary>
        /// Matches runs of non-space characters bounded by word boundaries, so surrounding
        /// punctuation is dropped: "(hello)" yields "hello".
        /// </summary>
        private static readonly Regex _splitWordRegex = new Regex(@"((\b[^\s]+\b)((?<=\.\w).)?)", RegexOptions.Compiled);
        /// <summary>
        /// Shared by all instances; each constructor call replaces it.
        /// </summary>
        private static TesseractEngine _tesseractEngine;

        private CancellationToken _cancellationToken;

        public OcrEngine()
        {
            var detectedValidTesseractFiles = new List<string>();
            foreach (var trainDataFilePath in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tessdata"), "*.traineddata", SearchOption.TopDirectoryOnly))
            {
                var trainDataFileNameParts = Path.GetFileName(trainDataFilePath).Split('.');
                // Only names with exactly one dot qualify: "eng.traineddata" passes, while
                // "eng.best.traineddata" splits into three parts and is logged as invalid.
                if (trainDataFileNameParts.Length == 2 && string.Equals(trainDataFileNameParts[1], "traineddata", StringComparison.OrdinalIgnoreCase))
                {
                    detectedValidTesseractFiles.Add(trainDataFileNameParts[0]);
                    Log.Information("Loading " + trainDataFileNameParts[0] + " for Tesseract detection.");
                    continue;
                }

                Log.Warning("File " + trainDataFilePath + " looks like invalid Tesseract OCR train data.");
            }

            // Joins the languages with '+', for example "eng+deu", so one engine loads them all.
            var tesseractLanguagesJoined = string.Join("+", detectedValidTesseractFiles);
            _tesseractEngine = new TesseractEngine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tessdata"), tesseractLanguagesJoined, EngineMode.Default);
        }

        public async IAsyncEnumerable<string> RecognizeStrings(Bitmap screenCapture, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            var buffer = new BufferBlock<string>(new DataflowBlockOptions() { CancellationToken = cancellationToken, EnsureOrdered = false });
            await _tesseractSemaphoreSlim.WaitAsync();
            try
            {
                using var inputPix = PixConverter.ToPix(screenCapture);
                using var page = _tesseractEngine.Process(inputPix);
                // Times only the text extraction, not the conversion or Process call above.
                _tesseractStopWatch.Restart();
                var tesseractText = page.GetText();
                _tesseractStopWatch.Stop();
                Log.Information($"Tesseract OCR complete in {_tesseractStopWatch.Elapsed}");
                foreach (Match tesseractMatch in _splitWordRegex.Matches(tesseractText))
                {
                    await buffer.SendAsync($"{tesseractMatch}", cancellationToken);
                }

                buffer.Complete();
            }
            catch (Exception e)
            {
                Log.Error(e, "Exception thrown while processing images with OCR");
                // Completing on failure lets the drain loop below finish instead of waiting; any
                // words already sent are still yielded.
                buffer.Complete();
            }
            finally
            {
                _tesseractSemaphoreSlim.Release();
            }

            // Returns false once the buffer is completed and empty, which ends the enumeration.
            while (await buffer.OutputAvailableAsync())
            {
                if (buffer.TryReceive(out var wordMatch))
                {
                    yield return wordMatch;
                }
            }
        }
    }
}
