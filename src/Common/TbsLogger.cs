/*
 * Tag-aware logging built on Unity's Debug. Each call is kept only when the DEBUG_LOG symbol is
 * defined. Each message is filtered by LoggerParameters' tag list, formatted with its
 * time/tag/message format, sent to the chosen Debug method, and, if file logging is on, buffered
 * with a level prefix. FlushLogs appends the buffer to a file under Application.persistentDataPath
 * and then empties it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace Zalvevex.Common
{
	public class TbsLogger
	{
		private static List<string> _logBuffer = null;

		/// <summary>
		/// With Conditional, calls to these methods and the evaluation of their arguments are
		/// removed when DEBUG_LOG is not defined at the call site.
		/// </summary>
		[Conditional( "DEBUG_LOG" )]
		public static void Log( string message )
		{
		}

		[Conditional( "DEBUG_LOG" )]
		public static void Log( string tag, string message )
		{
			DoLog( tag, message, Debug.Log );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void Log( object obj )
		{
		}

		[Conditional( "DEBUG_LOG" )]
		public static void Log( string tag, object obj )
		{
			// Calls obj.ToString() directly, so a null obj throws.
			DoLog( tag, obj.ToString(), Debug.Log );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void Log( string message, UnityEngine.Object context )
		{
			DoLog( string.Empty, message, context, Debug.Log );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void Log( string tag, string message, UnityEngine.Object context )
		{
			DoLog( tag, message, context, Debug.Log );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void Log( object obj, UnityEngine.Object context )
		{
			DoLog( string.Empty, obj.ToString(), context, Debug.Log );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void Log( string tag, object obj, UnityEngine.Object context )
		{
			DoLog( tag, obj.ToString(), context, Debug.Log );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogWarning( string message )
		{
			DoLog( string.Empty, message, Debug.LogWarning );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogWarning( string tag, string message )
		{
			DoLog( tag, message, Debug.LogWarning );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogWarning( string message, UnityEngine.Object context )
		{
			DoLog( string.Empty, message, context, Debug.LogWarning );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogWarning( string tag, string message, UnityEngine.Object context )
		{
			DoLog( tag, message, context, Debug.LogWarning );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogError( string message )
		{
			DoLog( string.Empty, message, Debug.LogError );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogError( string tag, string message )
		{
			DoLog( tag, message, Debug.LogError );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogError( string message, UnityEngine.Object context )
		{
			DoLog( string.Empty, message, context, Debug.LogError );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogException( System.Exception exception )
		{
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogException( string tag, Exception exception )
		{
			DoLog( tag, FormatException( exception ), Debug.LogError );
		}

		[Conditional( "DEBUG_LOG" )]
		public static void LogException( Exception exception, UnityEngine.Object context )
		{
			DoLog( string.Empty, FormatException( exception ), context, Debug.LogError );
		}

		private static string FormatException( Exception exception )
		{
			return "Exception caught:" + exception.Message + "\n" + exception.StackTrace;
		}

		/// <summary>
		/// An unset or empty buffer writes nothing. Otherwise entries are joined with newlines plus
		/// a trailing newline. For example, ["Log  :a","Warn :b"] appends "Log  :a\nWarn :b\n". The
		/// buffer is cleared only after the write returns.
		/// </summary>
		public static void FlushLogs( string fileName )
		{
			if ( ( _logBuffer == null ) || ( _logBuffer.Count < 1 ) )
			{
				return;
			}

			System.IO.File.AppendAllText( System.IO.Path.Combine( Application.persistentDataPath, fileName ), string.Join( "\n", _logBuffer.ToArray() ) + "\n" );
			_logBuffer.Clear();
		}

		private static string Format( string tag, string message )
		{
			// A non-empty tag is wrapped in brackets and an empty one is dropped. With the default
			// format, time 12.3456, tag "AI" and message "go" give "012.35: [AI]go".
			return string.Format( LoggerParameters.LogFormat, Time.time, string.IsNullOrEmpty( tag ) ? string.Empty : string.Format( "[{0}]", tag ), message );
		}

		private static void DoLog( string tag, string message, Action<string> logger )
		{
			// Filtered-out messages reach neither the console nor the file buffer.
			if ( !LoggerParameters.IsTagEnabled( tag ) )
			{
				return;
			}

			string formattedMessage = Format( tag, message );

			logger( formattedMessage );

			BufferLog( formattedMessage, LoggerToStrging( logger ) );
		}

		private static void DoLog( string tag, string message, UnityEngine.Object context, Action<string, UnityEngine.Object> logger )
		{
			if ( !LoggerParameters.IsTagEnabled( tag ) )
			{
				return;
			}

			string formattedMessage = Format( tag, message );

			logger( formattedMessage, context );

			BufferLog( formattedMessage, LoggerToStrging( logger ) );
		}

		/// <summary>
		/// Buffering happens only while file logging is enabled, and the list is created on first
		/// use. The level prefix is joined to the entry with no separator.
		/// </summary>
		private static void BufferLog( string entry, string level )
		{
			if ( !LoggerParameters.IsFileLoggingEnabled )
			{
				return;
			}

			if ( _logBuffer == null )
			{
				_logBuffer = new List<string>();
			}

			_logBuffer.Add( level + entry );
		}

		/// <summary>
		/// The passed delegate is compared with new delegates for the Debug methods; equal target
		/// and method make them equal. Any other logger gets an empty prefix. Each known prefix is
		/// six characters, so buffered lines line up.
		/// </summary>
		private static string LoggerToStrging( Action<string> logger )
		{
			if ( logger == Debug.LogError )
			{
				return "Error:";
			}
			if ( logger == Debug.Log )
			{
				return "Log  :";
			}
			if ( logger == Debug.LogWarning )
			{
				return "Warn :";
			}

			return string.Empty;
		}

		private static string LoggerToStrging( Action<string, UnityEngine.Object> logger )
		{
			if ( logger == Debug.LogError )
			{
				return "Error:";
			}
			if ( logger == Debug.Log )
			{
				return "Log  :";
			}
			if ( logger == Debug.LogWarning )
			{
				return "Warn :";
			}

			return string.Empty;
		}
	}
}
