/*
 * Holds one seat number and a seat list that starts empty on construction.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrabData {
    public int frabSeat;
    public List<int> seatList;

    public GrabData()
    {
        seatList = new List<int>();
    }
}
