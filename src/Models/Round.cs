/*
 * Builds an enemy wave round: its start time and its regular and summoner elements, each converted
 * into its own record type.
 */
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Data_Management.Tems;
using SwarmKit.Services;
using System.Collections.Generic;

namespace SwarmKit.Data.Models
{
    public sealed class Round
    {
        public Round(WaveSo wave)
        {
            StartTime = wave.startTime;
            Elements = wave.RoundElements.Map(e => new RoundElement(e));
            SummonerElements = wave.SummonerElements.Map(e => new SummonerElement(e));
        }

        public int StartTime { get; }

        public List<RoundElement> Elements { get; }

        public List<SummonerElement> SummonerElements { get; }
    }
}
