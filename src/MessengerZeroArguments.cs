/*
 * The no-argument form of the shared event bus, used by events such as "menu on" and "messengers
 * off". It follows the same add, remove and broadcast rules as the generic classes and uses the
 * same table.
 */
using System;
using System.Collections.Generic;

public static class Messenger
{
	static Dictionary<string,Delegate> eventTable = MessengerInternal. eventTable;

	public static void AddListener( string eventType, Callback handler )
	{
		MessengerInternal.OnListenerAdding( eventType, handler );
		eventTable[eventType] = (Callback)eventTable[eventType] + handler;
	}

	public static void RemoveListener( string eventType, Callback handler )
	{
		MessengerInternal.OnListenerRemoving( eventType, handler );
		eventTable[eventType] = (Callback)eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved( eventType );
	}

	public static void Broadcast( string eventType )
	{ Broadcast( eventType, MessengerInternal.DEFAULT_MODE ); }
	
	public static void Broadcast( string eventType, MessengerMode mode )
	{
		MessengerInternal.OnBroadcasting( eventType, mode );
		
		Delegate d;
		// As in the typed forms, a missing name is ignored, while an entry that isn't a plain
		// Callback throws.
		if( eventTable.TryGetValue( eventType, out d ) )
		{
			Callback callback = d as Callback;
			
			if( callback != null ) 
				callback();
			else
				throw MessengerInternal.CreateBroadcastSignatureException( eventType );
		}
	}
}
