/*
 * Analytics contract: Init with a key and channel, then report level start, fail, finish and named
 * events.
 */
using System.Collections.Generic;

public interface IStat
{
    void Init(string appKey, string channel);
    void StartLevel(string level);
    void FailLevel(string level);
    void FinishLevel(string level);
    void Event(string eventId);
    void Event(string eventId, Dictionary<string, string> attributes);
}
