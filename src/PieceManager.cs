/*
 * Relays the occupancy refresh: on "find occupied" it broadcasts "reset occupied" and then "send
 * piece location", and on "reset piece array" it clears a shared static counter.
 */
using UnityEngine;

public class PieceManager : MonoBehaviour
{
    public int maxPieces;

    /// <summary>
    /// Static, so every PieceManager instance shares one count.
    /// </summary>
    private static int locArrayCounter;

    private void Awake()
    {
        Messenger.AddListener("find occupied", FindOccupied);
        Messenger.AddListener("reset piece array", ResetPieceLocArray);
        Messenger.AddListener("messengers off", MessengersOff);
    }

    private void MessengersOff()
    {
        Messenger.RemoveListener("find occupied", FindOccupied);
        Messenger.RemoveListener("reset piece array", ResetPieceLocArray);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void FindOccupied()
    {
        // Reset is broadcast first so occupancy is cleared before locations are reported.
        Messenger.Broadcast("reset occupied");
        Messenger.Broadcast("send piece location");
    }

    private void PieceLocationArray(float xPieceLoc, float zPieceLoc)
    {
        locArrayCounter++;
    }

    private void ResetPieceLocArray()
    {
        locArrayCounter = 0;
    }
}
