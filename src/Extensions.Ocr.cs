/*
 * Runs Tesseract OCR on a bitmap and streams the recognized words to the caller. A static
 * semaphore lets one call at a time use the shared engine and stopwatch. Inside it, the bitmap
 * becomes BMP bytes, the recognized text is split by the regex into tokens, and the tokens are
 * queued in a buffer that is drained after the lock is released.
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

namespace Horizon
{
	public static partial class Extensions
	{
		#region Fields
		
		private static readonly SemaphoreSlim     _tesseractSemaphoreSlim = new SemaphoreSlim(1, 1);
		private static readonly Stopwatch         _tesseractStopWatch     = new Stopwatch();
		private static readonly TesseractEngine   _tesseractEngine        = new TesseractEngine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"tessdata"), @"eng", EngineMode.Default);
		/// <summary>
		/// A non-space run is cut back to end at a word boundary, so "(hello)," yields "hello".
		/// </summary>
		private static readonly Regex             _splitWordRegex         = new Regex(@"((\b[^\s]+\b)((?<=\.\w).)?)", RegexOptions.Compiled);
		
		#endregion
		
		public static async IAsyncEnumerable<string> RecognizeStrings(this Bitmap screenCapture, [EnumeratorCancellation] CancellationToken cancellationToken)
		{
			var bufferBlock = new BufferBlock<string>(new DataflowBlockOptions{CancellationToken = cancellationToken, EnsureOrdered = false});

			// Release sits in finally, so a failed recognition still frees the engine.
			await _tesseractSemaphoreSlim.WaitAsync();
			try
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					screenCapture.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Bmp);
					memoryStream.Position = 0;

					using (var engineInput = Pix.LoadFromMemory(memoryStream.ToArray()))
					{
						using (var result = _tesseractEngine.Process(engineInput, null))
						{
							_tesseractStopWatch.Restart();
							var text = result.GetText();
							_tesseractStopWatch.Stop();

							Log.Information($@"Tesseract OCR complete in {_tesseractStopWatch.Elapsed}");

							foreach (Match match in _splitWordRegex.Matches(text))
							{
								await bufferBlock.SendAsync($@"{match}", cancellationToken);
							}

							bufferBlock.Complete();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, @"Exception thrown while processing images with OCR");

				// Completing here too lets the drain loop end on error instead of waiting forever.
				bufferBlock.Complete();
			}
			finally
			{
				_tesseractSemaphoreSlim.Release();
			}

			// Tokens are yielded after the release, so a slow consumer does not hold the engine.
			while (await bufferBlock.OutputAvailableAsync())
			{
				if (bufferBlock.TryReceive(out var value)) yield return value;
			}
		}
	}
}
