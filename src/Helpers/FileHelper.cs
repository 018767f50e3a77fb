/*
 * Deletes a file that may still be locked. It first forces a garbage collection and runs
 * finalizers, so that handles held by unreferenced objects can be released. It then retries the
 * delete with growing waits. If every attempt fails, it reports a warning to the optional progress
 * sink, tagged with the process id, instead of throwing.
 */
using MelbeTor.Structures;

namespace MelbeTor.Helpers;
public class FileHelper
{
	private readonly IProgress<ProgressMessage>? _progress;
	private readonly int _processId;

	public FileHelper(IProgress<ProgressMessage>? progress, int processId)
	{
		_progress = progress;
		_processId = processId;
	}

	public void SafeDeleteFile(string filePath)
	{
		if (!File.Exists(filePath)) return;

		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();

		const int maxRetries = 10;
		// The loop makes up to ten attempts. The wait after failed attempt i is 100·2^i ms plus
		// 0–49 ms of jitter, capped at 2000 ms, so i=4 waits 1600–1649 ms and later attempts wait
		// 2000 ms. Any other exception type propagates.
		for (int i = 0; i < maxRetries; i++)
		{
			try
			{
				File.Delete(filePath);
				break; // Success, exit loop
			}
			catch (IOException)
			{
				if (i == maxRetries - 1)
				{
					// Last attempt failed - log and continue
					_progress?.Report(new ProgressMessage(
						$"Warning: Could not delete temporary file '{filePath}' after {maxRetries} attempts. File may be cleaned up by OS later.",
						_processId,
						ProgressTypes.Information));
					break;
				}
				// Exponential backoff with jitter: 100ms, 200ms, 400ms, 800ms, etc. (max 2 seconds)
				Thread.Sleep(Math.Min(100 * (1 << i) + new Random().Next(0, 50), 2000));
			}
			catch (UnauthorizedAccessException)
			{
				if (i == maxRetries - 1)
				{
					_progress?.Report(new ProgressMessage(
						$"Warning: Access denied when deleting temporary file '{filePath}'. File may be cleaned up by OS later.",
						_processId,
						ProgressTypes.Information));
					break;
				}
				Thread.Sleep(Math.Min(100 * (1 << i) + new Random().Next(0, 50), 2000));
			}
		}
	}
}
