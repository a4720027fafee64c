/*
 * Callback signature with an id, a progress value, and a completion callback taking a bool.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
