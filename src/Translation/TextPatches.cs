/*
 * Patches translated text into emulated memory for the active overlays and undoes those patches
 * when a new pack is loaded. Load builds the tables from a TextPack. Apply then runs from the
 * hooks, from Update for overlays queued by OverlayLoaded, and on demand from MenuText and
 * MessageBox. In-place writes happen only where the original bytes are present. Relocated texts
 * are copied into the region from TextBase to TextEnd and their pointers are redirected, and Write
 * records the previous bytes in Changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled.Translation {
    public static class TextPatches {
        private const uint TextBase=0x80400000;
        private const uint TextEnd=0x80500000;
        internal static string LoadError{get;private set;}
        /// <summary>
        /// Overlays with the same base address overwrite each other, so the most recently activated
        /// one at that base decides whether this name is current. An unknown name is never current.
        /// </summary>
        private static bool IsCurrent(string name){
            if(!Dispatcher.Overlays.TryGetValue(name,out var overlay))return false;
            foreach(var active in Enumerable.Reverse(Dispatcher.ActiveNames)){if(!Dispatcher.Overlays.TryGetValue(active,out var a))continue;if(a.Base!=overlay.Base)continue;return active.Equals(name,StringComparison.OrdinalIgnoreCase);}return false;
        }
        internal static void Load(TextPack pack,DialogueFont font,IMemory memory){
            // Old bytes are restored only where memory still holds exactly what was written, so
            // anything overwritten since then is left alone.
            if(memory is not null)foreach(var authored in Changes){if(!IsCurrent(authored.Key))continue;foreach(var touched in authored.Value.Values)if(Matches(memory,touched.Address,touched.After))memory.LoadBytes(touched.Address,touched.Before);}
            // The text region is reused from TextBase because all allocations from the previous
            // pack are discarded.
            Changes.Clear();Reported.Clear();Allocated.Clear();_textNext=TextBase;ScriptMemory.Load(pack.Scripts);DialogueGlyphs.Load(font);DialogueScripts.Reset(Math.Max(TextPack.FirstLabel,pack.NextLabel));
            _writes=pack.Overlays.ToDictionary(p=>p.Key,p=>p.Value.Where(w=>w.Changed).ToArray(),StringComparer.OrdinalIgnoreCase);
            // Only "sel" menu entries are indexed, by their original address; if two entries share
            // an address, the first one wins.
            _menuTexts=_writes.GetValueOrDefault("sel",Array.Empty<TextWrite>()).Where(w=>w.Reader=="menu"&&w.Relocated).GroupBy(w=>w.Address).ToDictionary(g=>g.Key,g=>g.First());
            // Message entries from every overlay are kept per address, so MessageBox can pick the
            // entry whose overlay is current.
            _messageTexts=_writes.SelectMany(p=>p.Value.Where(w=>w.Reader=="message"&&w.Relocated).Select(w=>(p.Key,w))).GroupBy(w=>w.w.Address).ToDictionary(g=>g.Key,g=>g.ToArray());
            LoadError=pack.Errors.Count==0?null:$"{pack.Errors.Count} text/script entries were rejected. See the log for mor information.";
            foreach(var failure in pack.Errors)Console.Error.WriteLine($"[translation] {failure}.");
            if(memory is null)return;
            foreach(var overlay in Dispatcher.ActiveNames.ToArray())Apply(overlay,memory);
            if(IsCurrent("sel"))memory.ZeroRange(0x801BC398,64);
        }
        private static bool Matches(IMemory memory,uint address,byte[] bytes)
        {for(int i=0;i<bytes.Length;i++)if(memory.ReadU8(address+(uint)i)!=bytes[i])return false;return true;}
        private static void Write(string overlay,IMemory memory,uint address,byte[] bytes){
            // Only the latest record per address is kept, with Before read from memory just before
            // the write.
            if(!Changes.TryGetValue(overlay,out var values))Changes[overlay]=values=new();var before=new byte[bytes.Length];
            for(int i=0;i<before.Length;i++)before[i]=memory.ReadU8(address+(uint)i);
            values[address]=new(address,before,bytes);memory.LoadBytes(address,bytes);
        }
        private sealed record Applied(uint Address,byte[] Before,byte[] After);
        /// <summary>
        /// Old records are dropped because a reloaded overlay's memory no longer matches them; the
        /// overlay is patched later by Update.
        /// </summary>
        internal static void OverlayLoaded(string overlay){Changes.Remove(overlay);Pending.Add(overlay);}
        /// <summary>
        /// Queued overlays are applied only while the word at 0x80137F78 equals 1. A queued overlay
        /// that is no longer current is dropped without being patched.
        /// </summary>
        internal static void Update(IMemory memory){if(Pending.Count==0||memory.ReadU32(0x80137F78u)!=1)return;foreach(var overlay in Pending.ToArray()){Pending.Remove(overlay);if(IsCurrent(overlay))Apply(overlay,memory);}}
        public static void PrepareMain(CpuContext c,IMemory m)=>Apply("main",m);
        public static void PrepareDra(CpuContext c,IMemory m)=>Apply("dra",m);
        public static void AfterStageCopy(CpuContext c,IMemory m){if(m.ReadU32(0x80137F78u)==1&&m.ReadU32(0x80137F58u)!=4)ApplyRegion(0x80180000u,m);}
        public static void AfterRicCopy(CpuContext c,IMemory m){if(m.ReadU32(0x80137F78u)==1)ApplyRegion(0x8013C000u,m);}
        /// <summary>
        /// The word 0xf at 0x80137F58 selects 0x80170000. Otherwise a zero byte at 0x80137F96
        /// selects 0x8017A000, and any other value selects 0x8017D000.
        /// </summary>
        public static void AfterSupportCopy(CpuContext c,IMemory m){if(m.ReadU32(0x80137F78u)!=1)return;ApplyRegion(m.ReadU32(0x80137F58u)==0xf?0x80170000u:m.ReadU8(0x80137F96u)==0?0x8017A000u:0x8017D000u,m);}
        public static void AfterSimLoad(CpuContext c,IMemory m){foreach(string overlay in Dispatcher.ActiveNames)Apply(overlay,m);} 
        private static void ApplyRegion(uint address,IMemory memory){
            foreach(var overlay in Enumerable.Reverse(Dispatcher.ActiveNames)){if(!Dispatcher.Overlays.TryGetValue(overlay,out var entry)||entry.Base!=address)continue;Apply(overlay,memory);return;}
        }
        internal static void Apply(string overlay,IMemory memory){
            GameLanguage.EnsureLoaded();if(!IsCurrent(overlay))return;ScriptMemory.Activate(overlay,memory);
            if(!_writes.TryGetValue(overlay,out var writes)||writes.Length==0)return;var atomic=new List<TextWrite>();
            foreach(var write in writes){
                if(write.Relocated){ApplyRelocated(overlay,write,memory);continue;}bool original=true,replaced=true;
                // Replacement is indexed over Original's length, so both arrays must have the same
                // length; an empty Original counts as already replaced.
                for(int i=0;i<write.Original.Length;i++){byte value=memory.ReadU8(write.Address+(uint)i);original&=value==write.Original[i];replaced&=value==write.Replacement[i];}
                if(replaced)continue;if(original)atomic.Add(write);else if(Reported.Add(overlay+":"+write.Key))Console.Error.WriteLine($"[translation] {overlay}/{write.Key}: original bytes differ, replacement was skipped.");
            }
            // Writes wait until every entry has been checked, so no check in this pass sees bytes
            // changed by another entry.
            foreach(var write in atomic)Write(overlay,memory,write.Address,write.Replacement);
        }
        private static Dictionary<string,TextWrite[]> _writes=new(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<uint,TextWrite> _menuTexts=new();
        private static Dictionary<uint,(string Overlay,TextWrite Write)[]> _messageTexts=new();
        private static readonly Dictionary<string,uint> Allocated=new();
        private static uint _textNext=TextBase;
        public static void MenuText(CpuContext context,IMemory memory){
            // A0 is redirected only if the relocated copy is still intact in memory.
            if(!IsCurrent("sel")||!_menuTexts.TryGetValue(context.A0,out var write))return;ApplyRelocated("sel",write,memory);var key=Convert.ToHexString(write.Replacement);if(Allocated.TryGetValue(key,out uint address)&&Matches(memory,address,write.Replacement))context.A0=address;
        }
        public static void MessageBox(CpuContext context,IMemory memory){
            // Only records whose halfword at A0+0x2c is zero are handled; the word at A0+0x7c is
            // looked up as an original text address.
            if(memory.ReadU16(context.A0+0x2cu)!=0||!_messageTexts.TryGetValue(memory.ReadU32(context.A0+0x7cu),out var candidates))return;
            // The search stops at the first current candidate, even when no redirection happens.
            foreach(var candidate in candidates)if(IsCurrent(candidate.Overlay)){ApplyRelocated(candidate.Overlay,candidate.Write,memory);if(Allocated.TryGetValue(Convert.ToHexString(candidate.Write.Replacement),out uint address)&&Matches(memory,address,candidate.Write.Replacement))memory.WriteU32(context.A0+0x7cu,address);return;}
        }
        private static void ApplyRelocated(string overlay,TextWrite write,IMemory memory){
            // Identical replacements share one allocation, keyed by their hex string. The
            // allocation is reused only while its bytes are still in memory.
            string key=Convert.ToHexString(write.Replacement);var known=Allocated.TryGetValue(key,out uint allocated)&&Matches(memory,allocated,write.Replacement);
            // Each pointer must hold either the original address or the existing copy; any other
            // value skips the whole entry.
            foreach(uint pointer in write.Pointers){uint value=memory.ReadU32(pointer);if(value!=write.Address)if(!known||value!=allocated){if(Reported.Add(overlay+":"+write.Key))Console.Error.WriteLine($"[translation] {overlay}/{write.Key}: pointer differs, replacement was skipped.");return;}}
            if(!known){
                for(int i=0;i<write.Original.Length;i++)if(memory.ReadU8(write.Address+(uint)i)!=write.Original[i])return;
                allocated=_textNext;if(allocated+write.Replacement.Length>TextEnd){if(Reported.Add(overlay+":"+write.Key))Console.Error.WriteLine($"[translation] {overlay}/{write.Key}: no heap space, translation not aplied");return;}
                // Allocations are rounded up to 4 bytes: starting from 0x80400000, a 5-byte
                // replacement moves _textNext to (0x80400005+3)&~3 = 0x80400008.
                memory.LoadBytes(allocated,write.Replacement);Allocated[key]=allocated;_textNext=(allocated+(uint)write.Replacement.Length+3)&~3u;
            }
            // Pointers are changed through Write, so Load can undo them.
            foreach(uint pointer in write.Pointers)if(memory.ReadU32(pointer)!=allocated)Write(overlay,memory,pointer,BitConverter.GetBytes(allocated));
        }
        private static readonly HashSet<string> Pending=new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Holds the "overlay:key" entries already logged, so each problem is reported once until
        /// Load clears the set.
        /// </summary>
        private static readonly HashSet<string> Reported=new();
        private static readonly Dictionary<string,Dictionary<uint,Applied>> Changes=new(StringComparer.OrdinalIgnoreCase);
    }
}
