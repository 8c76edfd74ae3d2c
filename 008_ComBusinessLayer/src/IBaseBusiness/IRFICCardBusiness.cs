/*
 * Declares a card read that takes a port, a baud rate, an int named sec and a byte-array key, and
 * returns a BusunessResult.
 */
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IRFICCardBusiness
    {
        BusunessResult Read_Card(short port, int baud, int sec, byte[] key);
    }
}
