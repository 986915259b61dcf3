/*
 * Runs coroutine-based async functions on the AsyncHelper scene instance and calls one completion
 * callback when they have all reported back. Every function is started inside the same call, so
 * they run side by side, and results are gathered in the order they complete, not the order given.
 * Each helper counts down a captured waitingFor; the callback fires when the count reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Zalvevex.Common
{
	public class AsyncHelper : Manager<AsyncHelper>
	{
		public delegate IEnumerator AsyncFunction( Action<bool> callback );

		public delegate IEnumerator AsyncFunction<T, TResult>( Action<TResult> callback, T parameter = default( T ) );

		/// <summary>
		/// Each function gets a callback that decrements the shared counter and appends its result.
		/// With an empty array the count starts at zero and finishedCallback is never called.
		/// </summary>
		public static void Series<TArg, TResult>( AsyncFunction<TArg, TResult>[] functions, Action<ICollection<TResult>> finishedCallback )
		{
			int waitingFor = functions.Length;
			var results = new List<TResult>();
			foreach ( var function in functions )
			{
				Instance.StartCoroutine( function( ( result ) =>
				{
					waitingFor--;
					results.Add( result );
					if ( waitingFor == 0 )
					{
						finishedCallback( results );
					}
				} ) );
			}
		}

		/// <summary>
		/// Fails fast. The first false result reports false once and latches finishedCalled, so
		/// later results are ignored. For example, with three functions where the second fails, the
		/// callback gets false once and nothing after. It reports true only if the last result
		/// arrives and no failure came before it.
		/// </summary>
		public static void Series( AsyncFunction[] functions, Action<bool> finishedCallback )
		{
			int waitingFor = functions.Length;
			bool finishedCalled = false;
			foreach ( var function in functions )
			{
				Instance.StartCoroutine( function( ( operationSuccess ) =>
				{
					waitingFor--;
					if( !finishedCalled )
					{
						if ( waitingFor == 0 && operationSuccess )
						{
							finishedCallback( true );
						}
						else if ( !operationSuccess )
						{
							finishedCallback( false );
							finishedCalled = true;
						}
					}
				} ) );
			}
		}

		/// <summary>
		/// Starts one coroutine of the same function for each element, passing the element as its
		/// parameter.
		/// </summary>
		public static void ForEach<TArg, TResult>( ICollection<TArg> args, AsyncFunction<TArg, TResult> function, Action<ICollection<TResult>> finishedCallback )
		{
			int waitingFor = args.Count;
			var results = new List<TResult>();
			foreach ( var arg in args )
			{
				Instance.StartCoroutine( function( ( result ) =>
				{
					waitingFor--;
					results.Add( result );
					if ( waitingFor == 0 )
					{
						finishedCallback( results );
					}
				}, arg ) );
			}
		}
	}
}
