/*
 * Typed event bus for one to three arguments: listeners are delegates combined per event name, and
 * a broadcast invokes them synchronously in the order they were added. All three classes and the
 * zero-argument Messenger read the same dictionary from MessengerInternal, so an event name
 * carries one signature across every arity. MessengerInternal hooks run before each add, remove
 * and broadcast.
 */
using System;
using System.Collections.Generic;

public static class Messenger<T>
{
	/// <summary>
	/// Assigned once at type initialization, this holds a reference to MessengerInternal's
	/// dictionary rather than a separate one.
	/// </summary>
	static Dictionary<string,Delegate> eventTable = MessengerInternal. eventTable;

	public static void AddListener( string eventType, Callback<T> handler )
	{
		MessengerInternal.OnListenerAdding( eventType, handler );
		// The indexer read needs an entry under this name by this point. A null entry combined
		// with handler gives just handler, and an entry of another delegate type fails the cast.
		Messenger<T>.eventTable[eventType] = (Callback<T>)Messenger<T>.eventTable[eventType] + handler;
	}

	public static void RemoveListener( string eventType, Callback<T> handler )
	{
		MessengerInternal.OnListenerRemoving( eventType, handler );
		// Delegate subtraction drops the last matching registration and leaves null once none
		// remain; the hook that follows sees the result.
		Messenger<T>.eventTable[eventType] = (Callback<T>)Messenger<T>.eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved( eventType );
	}

	public static void Broadcast( string eventType, T arg1 )
	{ Messenger<T>.Broadcast( eventType, arg1, MessengerInternal.DEFAULT_MODE ); }

	public static void Broadcast( string eventType, T arg1, MessengerMode mode )
	{
		MessengerInternal.OnBroadcasting( eventType, mode );
		
		Delegate d;
		// An unknown name does nothing, while an entry that is present but null or of another
		// signature takes the throw path.
		if( Messenger<T>.eventTable.TryGetValue( eventType, out d ) )
		{
			Callback<T> callback = d as Callback<T>;
			// A listener that throws stops the rest of the invocation list from running.
			if( callback != null )
				callback( arg1 );
			else
				throw MessengerInternal.CreateBroadcastSignatureException( eventType );
		}
	}
}

public static class Messenger<T, U>
{
	static Dictionary<string,Delegate> eventTable = MessengerInternal. eventTable;
	
	public static void AddListener( string eventType, Callback<T, U> handler )
	{
		MessengerInternal.OnListenerAdding( eventType, handler );
		Messenger<T,U>.eventTable[eventType] = (Callback<T,U>)Messenger<T,U>.eventTable[eventType] + handler;
	}
	
	public static void RemoveListener( string eventType, Callback<T, U> handler )
	{
		MessengerInternal.OnListenerRemoving( eventType, handler );
		Messenger<T,U>.eventTable[eventType] = (Callback<T,U>)Messenger<T,U>.eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved( eventType );
	}
	
	public static void Broadcast( string eventType, T arg1, U arg2 )
	{ Messenger<T, U>.Broadcast( eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE ); }
	
	public static void Broadcast( string eventType, T arg1, U arg2, MessengerMode mode )
	{
		MessengerInternal.OnBroadcasting( eventType, mode );

		Delegate d;
		if( Messenger<T,U>.eventTable.TryGetValue( eventType, out d ) )
		{
			Callback<T,U> callback = d as Callback<T,U>;
			if( callback != null ) 
				callback( arg1, arg2 );
			else
				throw MessengerInternal.CreateBroadcastSignatureException( eventType );
		}
	}
}

public static class Messenger<T, U, V>
{
	static Dictionary<string,Delegate> eventTable = MessengerInternal. eventTable;
	
	public static void AddListener( string eventType, Callback<T, U, V> handler )
	{
		MessengerInternal.OnListenerAdding( eventType, handler );
		Messenger<T,U,V>.eventTable[eventType] = (Callback<T,U,V>)Messenger<T,U,V>.eventTable[eventType] + handler;
	}
	
	public static void RemoveListener( string eventType, Callback<T, U, V> handler )
	{
		MessengerInternal.OnListenerRemoving( eventType, handler );
		Messenger<T,U,V>.eventTable[eventType] = (Callback<T,U,V>)Messenger<T,U,V>.eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved( eventType );
	}
	
	public static void Broadcast( string eventType, T arg1, U arg2, V arg3 )
	{ Messenger<T, U, V>.Broadcast( eventType, arg1, arg2, arg3, MessengerInternal.DEFAULT_MODE ); }
	
	public static void Broadcast( string eventType, T arg1, U arg2, V arg3, MessengerMode mode )
	{
		MessengerInternal.OnBroadcasting( eventType, mode );
		
		Delegate d;
		if( Messenger<T,U,V>.eventTable.TryGetValue( eventType, out d ) )
		{
			Callback<T,U,V> callback = d as Callback<T,U,V>;
			if( callback != null )
				callback( arg1, arg2, arg3 );
			else
				throw MessengerInternal.CreateBroadcastSignatureException( eventType );
		}
	}
}
