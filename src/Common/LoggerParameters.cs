/*
 * Holds the inspector settings that TbsLogger reads: the tag filter, the file-logging switch, the
 * line format and the flush interval. Every static accessor falls back to a default when no
 * instance exists. With no instance, all tags pass, file logging is off and the default format is
 * used.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Zalvevex.Common.PropertyDrawers;

namespace Zalvevex.Common
{
	public class LoggerParameters : Manager<LoggerParameters>
	{
		[Tooltip( "Leave it empty to log everything; Otherwise only specified tags will be logged" )]
		[SerializeField]
		protected List<string> _tagFilter;
		[Tooltip( "Set it to true to drop logs to a local file in addition to a Debug.Log call" )]
		[SerializeField]
		protected bool _logToFile;
		/// <summary>
		/// The time is printed with at least three integer digits and two decimals, e.g. 5.5
		/// becomes 005.50.
		/// </summary>
		protected const string DEFAULT_LOG_FORMAT = "{0:000.00}: {1}{2}";
		
		[Tooltip( "Parameters: 0 - time; 1 - tag; 2 - message" )]
		[SerializeField]
		protected string _logFormat = DEFAULT_LOG_FORMAT;
		
		[Tooltip( "Interval at which the logs will be flushed to a file" )]
		[PropertyDrawers.Toggle( "_logToFile" )]
		[SerializeField]
		protected float _flushInterval = 1f;
		private string _logFileName;

		public static bool IsTagEnabled( string tag )
		{
			if ( !HasInstance )
			{
				return true;
			}

			// A null or empty filter lets every tag through. Otherwise the tag must match an entry
			// exactly, so an untagged message (empty string) passes only if the list contains an
			// empty entry.
			return ( Instance._tagFilter == null ) || ( Instance._tagFilter.Count == 0 ) || Instance._tagFilter.Contains( tag );
		}

		public static bool IsFileLoggingEnabled
		{
			get
			{
				if ( !HasInstance )
				{
					return false;
				}

				return Instance._logToFile;
			}
		}

		public static string LogFormat
		{
			get
			{
				if ( !HasInstance )
				{
					return DEFAULT_LOG_FORMAT;
				}

				return Instance._logFormat;
			}
		}

		/// <summary>
		/// Every _flushInterval seconds, writes buffered log lines to _logFileName, for as long as
		/// the component stays enabled.
		/// </summary>
		private System.Collections.IEnumerator FlushRoutine()
		{
			while ( enabled )
			{
				yield return new WaitForSeconds( _flushInterval );

				TbsLogger.FlushLogs( _logFileName );
			}
		}
	}
}
