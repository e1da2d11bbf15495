/*
 * An event argument type adding no members to what EventArgs provides.
 */
using System;

namespace Horizon.Searching
{
    public class MessageIndexedEventArgs : EventArgs
    {
    }
}
