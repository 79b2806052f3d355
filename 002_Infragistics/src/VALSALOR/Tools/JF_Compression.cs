/*
 * Wraps the Ionic.Zip library to pack a whole directory into an archive and to extract an archive
 * into a directory. Both methods time themselves with the result's named stopwatch. Both catch
 * exceptions into result.Ex instead of throwing, and both mark success only after checking that
 * the output exists on disk. The class is marked Obsolete, so callers get a compiler warning.
 */
using System;
using System.IO;

using Ionic.Zip;
using Ionic.Zlib;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.Tools
{
	[Obsolete("Nicht mehr zu verwenden", false)]
	[OptionText()]
	public class JF_Compression
	{
		/// <summary>
		/// None/Level0, BestSpeed/Level1 and BestCompression/Level9 are aliases with equal values.
		/// The value is cast directly to Ionic's CompressionLevel.
		/// </summary>
		public enum CompessionLevel_enum
		{
			None = 0,
			BestSpeed = 1,
			BestCompression = 9,
			Level0 = 0,
			Level1 = 1,
			Level2 = 2,
			Level3 = 3,
			Level4 = 4,
			Level5 = 5,
			Level6 = 6,
			Level7 = 7,
			Level8 = 8,
			Level9 = 9
		}
		public static JF_Return_cls ZipDir(string ZipFile_DPNE, string ZipRoot_DP, CompessionLevel_enum CompressionLevel)
		{
			var result = new JF_Return_cls();
			var Zip = new Ionic.Zip.ZipFile();
			result.DurationStopWatch.Name = "ZipDir";
			result.DurationStopWatch.Start(true);
			try
			{
				if (!global::VALSALOR.Tools.My.MyProject.Computer.FileSystem.DirectoryExists(JF_ToolsFile.ParsePath_DP(ZipFile_DPNE)))
				{
					throw new Exception("Err:cannot create archiv. Reason:Directory for destiation ZipFile:" + ZipFile_DPNE + " do not exist!!");
				}
				// An existing archive is deleted first so the save produces a fresh file instead
				// of merging with old entries.
				JF_ToolsFile.FileDelete(ZipFile_DPNE);
				Zip.CompressionLevel = (Ionic.Zlib.CompressionLevel)CompressionLevel;
				Zip.AddDirectory(ZipRoot_DP);
				Zip.Save(ZipFile_DPNE);
				// Success is judged by the archive file existing after Save; an error code is set
				// otherwise.
				if (global::VALSALOR.Tools.My.MyProject.Computer.FileSystem.FileExists(ZipFile_DPNE))
				{
					// ok result
					result.ResetResultValuesToOk();
					result.ReturnString = ZipFile_DPNE;
				}
				else
				{
					result.ErrMsg_enum = JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0101_FileNotFound;
					result.ErrMsg = "cannot create Compession File:" + ZipFile_DPNE;
				}
			}
			catch (Exception ex)
			{
				// The exception is stored in the result, not rethrown, so callers must inspect
				// result.Ex and the error fields.
				ProjectData.SetProjectError(ex);
				var Ex = ex;
				result.Ex = Ex;
				ProjectData.ClearProjectError();
			}
			Zip.Dispose();
			result.DurationStopWatch.Stop();
			return result;
		}
		public static JF_Return_cls UnZipToDir(string ZipFile_DPNE, string ZipRoot_DP)
		{
			var result = new JF_Return_cls();
			result.DurationStopWatch.Name = "UnZip";
			result.DurationStopWatch.Start(true);
			// The archive is opened before the try, so an exception while opening it reaches the
			// caller instead of result.Ex.
			var Zip = new Ionic.Zip.ZipFile(ZipFile_DPNE);
			if (StringType.StrCmp(ZipRoot_DP, "", true) == 0)
			{
				// ZipRoot is empty, assume a directory X::Y::FName where both Files X::Y::FName.xml.zip file AND X::Y::FName directory exist
				ZipRoot_DP = JF_ToolsFile.ParsePath_DPN(ZipFile_DPNE);
			}
			try
			{
				Zip.ExtractAll(ZipRoot_DP);
				// This check also passes if the target directory already existed before
				// extraction.
				if (global::VALSALOR.Tools.My.MyProject.Computer.FileSystem.DirectoryExists(ZipRoot_DP))
				{
					result.ResetResultValuesToOk();
					result.ReturnString = ZipRoot_DP;
				}
				else
				{
					result.ErrMsg_enum = JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0102_DirNotFound;
					result.ErrMsg = "cannot uncompress File:[" + ZipFile_DPNE + "] to:[" + ZipRoot_DP + "]";
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var Ex = ex;
				result.Ex = Ex;
				ProjectData.ClearProjectError();
			}
			Zip.Dispose();
			result.DurationStopWatch.Stop();
			return result;
		}
	}
}
