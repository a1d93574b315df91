/*
 * Network message with a sender number and a float time; Deserialize must read the packed sender,
 * then the time, in Serialize's order.
 */
using UnityEngine;
using UnityEngine.Networking;

public class EndMessage : MessageBase {
	public int Sender;
	public float Time;

	public override void Serialize (NetworkWriter writer)
	{
		writer.WritePackedUInt32 ((uint)Sender);
		writer.Write (Time);
	}

	public override void Deserialize (NetworkReader reader)
	{
		Sender = (int)reader.ReadPackedUInt32 ();
		Time = reader.ReadSingle ();
	}
}
