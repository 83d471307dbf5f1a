/*
 * Runs cutscene scripting and text setup against a CpuContext register set and a PSMemory bus:
 * arguments arrive in A0–A3, results leave in V0, and saved registers live in a stack frame below
 * SP that is restored before return. SetCutsceneScript_cen obtains a chain of linked nodes through
 * a function pointer and records the script pointer and the node pointers in a block of words just
 * below a fixed base address. SetCutsceneEnd_cen and CutsceneRun_cen share a halfword flag, a
 * 16-bit counter and the script pointer in that same block. Each CutsceneRun_cen call advances the
 * counter by one and executes every script record whose time has come. CutsceneUnk4_cen and
 * DrawCutsceneActorName_cen fill fields of nodes from that chain or from a second request.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Numerics;

namespace Recompiled
{
    public static partial class SoTN_cen
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneScript_cen(CpuContext c, IMemory m)
        {
            // Each public entry asks PreHook.Run first; when it returns false, the body does not
            // run.
            if (!PreHook.Run(Translation.ScriptFunctions_cen.SetCutsceneScript_cen, c, m)) return;
            SetCutsceneScript_cen_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneScript_cen_Impl(CpuContext c, IMemory m)
        {
            // The cast requires the bus to be a PSMemory; any other IMemory throws
            // InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // The 32-byte frame holds S0 at +16, S1 at +20 and RA at +24. The epilogue at L0 reads
            // them back from the same slots, so any change must be made in both places.
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the caller's A0 across the call so that it can be stored afterwards as the
            // script pointer.
            c.S1 = c.A0;
            c.A0 = 6;
            // Loads a function pointer from a fixed word and calls it with A0=6 and A1=7. The code
            // treats a low halfword of 0xFFFF in its result as failure.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 7;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            c.RA = 2149113736u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2149187584u;
            c.S0 = c.S0 - 11344u;
            // Sign-extends the low 16 bits, so 0xFFFF becomes -1 and matches V1 = uint.MaxValue
            // below.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 != c.V1) {
                mem.WriteU32(c.S0, c.V0);
            }
            else
            {
                // On the failure path, the -1 written first is replaced at once by 0, and V0=0 is
                // returned.
                mem.WriteU32(c.S0, c.V0);
                mem.WriteU32(c.S0, 0);
                c.V0 = 0x00;
                goto L0;
            }
            // On the success path, this stores the script pointer, clears the shared halfword flag
            // that SetCutsceneEnd_cen sets to 1, and writes -1 into two word slots.
            c.At = 2149187584u;
            mem.WriteU32(c.At - 11400, c.S1);
            c.At = 2149187584u;
            mem.WriteU16(c.At - 11340, 0);
            c.At = 2149187584u;
            mem.WriteU32(c.At - 11348, c.V1);
            c.At = 2149187584u;
            mem.WriteU32(c.At - 11352, c.V1);
            c.RA = 2149113816u;
            // Calls a fixed address. The node index is then read back from memory rather than
            // taken from a register.
            Dispatcher.Call(c, m, 2149113612u);
            c.V1 = mem.ReadU32(c.S0);
            // Multiplies the index by 52 through shifts and adds, (3i·4 + i)·4 = 52i, so index 2
            // gives byte offset 104 into the node table.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.V0 = c.V0 + c.V1;
            c.At = 2149187584u;
            // Node pointers go to six consecutive words, from base-11376 to base-11356. Each
            // node's first word links to the next, and every node touched gets halfword +50 set to
            // 8.
            mem.WriteU32(c.At - 11376, c.V0);
            c.V1 = mem.ReadU32(c.V0);
            c.A2 = 8;
            mem.WriteU16(c.V0 + 50, (ushort)c.A2);
            c.At = 2149187584u;
            mem.WriteU32(c.At - 11372, c.V1);
            c.V0 = mem.ReadU32(c.V1);
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            c.At = 2149187584u;
            mem.WriteU32(c.At - 11368, c.V0);
            c.V1 = mem.ReadU32(c.V0);
            mem.WriteU16(c.V0 + 50, (ushort)c.A2);
            c.At = 2149187584u;
            mem.WriteU32(c.At - 11364, c.V1);
            // The walk follows eight nodes without testing any link for zero, so the chain must be
            // at least that long.
            c.A0 = mem.ReadU32(c.V1);
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            c.At = 2149187584u;
            mem.WriteU32(c.At - 11360, c.A0);
            c.A1 = mem.ReadU32(c.A0);
            // V0=1 is the success result; no later step writes V0, so it reaches the caller
            // unchanged.
            c.V0 = 1;
            mem.WriteU16(c.A0 + 50, (ushort)c.A2);
            c.At = 2149187584u;
            mem.WriteU32(c.At - 11356, c.A1);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 4;
            mem.WriteU8(c.A1 + 7, (byte)c.A0);
            c.A0 = 3;
            mem.WriteU16(c.A1 + 50, (ushort)c.A2);
            c.A1 = 255;
            // The seventh node gets +7=3, four byte triples spaced 12 bytes apart (+4, +16, +28,
            // +40) set to 255,0,0, and halfwords +8/+32=4, +20/+44=248 and +38=509.
            mem.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 4;
            mem.WriteU8(c.V1 + 40, (byte)c.A1);
            mem.WriteU8(c.V1 + 28, (byte)c.A1);
            mem.WriteU8(c.V1 + 16, (byte)c.A1);
            mem.WriteU8(c.V1 + 4, (byte)c.A1);
            mem.WriteU8(c.V1 + 41, 0);
            mem.WriteU8(c.V1 + 29, 0);
            mem.WriteU8(c.V1 + 17, 0);
            mem.WriteU8(c.V1 + 5, 0);
            mem.WriteU8(c.V1 + 42, 0);
            mem.WriteU8(c.V1 + 30, 0);
            mem.WriteU8(c.V1 + 18, 0);
            mem.WriteU8(c.V1 + 6, 0);
            mem.WriteU16(c.V1 + 32, (ushort)c.A0);
            mem.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 248;
            mem.WriteU16(c.V1 + 44, (ushort)c.A0);
            mem.WriteU16(c.V1 + 20, (ushort)c.A0);
            c.A0 = 509;
            mem.WriteU16(c.V1 + 38, (ushort)c.A0);
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            // The eighth node gets +7=1, +8=3, +10=47, +13=74, bytes +4..+6 set to 255, and
            // +38=508.
            c.V1 = mem.ReadU32(c.V1);
            c.A0 = 1;
            mem.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 3;
            mem.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 47;
            mem.WriteU16(c.V1 + 10, (ushort)c.A0);
            c.A0 = 74;
            mem.WriteU8(c.V1 + 13, (byte)c.A0);
            c.A0 = 508;
            mem.WriteU8(c.V1 + 6, (byte)c.A1);
            mem.WriteU8(c.V1 + 5, (byte)c.A1);
            mem.WriteU8(c.V1 + 4, (byte)c.A1);
            mem.WriteU16(c.V1 + 38, (ushort)c.A0);
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            // Shared epilogue for both paths: restores RA, S1 and S0 and pops the 32-byte frame.
            L0:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk3_cen(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_cen.CutsceneUnk3_cen, c, m)) return;
            CutsceneUnk3_cen_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk3_cen_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            // Sign-extends the 16-bit index, then forms 12·n + 384: index 2 gives 408, and index
            // -1 gives 372.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 384;
            // Builds four halfwords at SP+16..+22 as {0, 12n+384, 64, 12} and passes their address
            // in A0, with A1–A3 zero, to SoTN_main.ClearImage.
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.V0 = 64;
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 12;
            c.A0 = c.SP + 16;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU16(c.SP + 16, 0);
            mem.WriteU16(c.SP + 22, (ushort)c.V0);
            c.RA = 2149114224u;
            SoTN_main.ClearImage(c, m);
            c.RA = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk4_cen(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_cen.CutsceneUnk4_cen, c, m)) return;
            CutsceneUnk4_cen_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk4_cen_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 24-byte frame holds S0 at +16 and RA at +20.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = 2149187584u;
            // S0 points at a signed halfword index at base-11386. It is read once before
            // CutsceneUnk3_cen, which receives it in A0, and read again afterwards.
            c.S0 = c.S0 - 11386u;
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = (uint)(short)mem.ReadU16(c.S0);
            c.RA = 2149114272u;
            CutsceneUnk3_cen(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S0);
            c.V0 = c.V0 << 2;
            // Adds 4·n to S0 and reads the word at +10, which resolves to base-11376 + 4n. That is
            // the node-pointer array SetCutsceneScript_cen fills, so n=0 picks its first node.
            c.V0 = c.S0 + c.V0;
            c.V1 = mem.ReadU32(c.V0 + 10);
            c.V0 = 16;
            mem.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU16(c.V0 - 11380);
            mem.WriteU16(c.V1 + 14, (ushort)c.V0);
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU16(c.V0 - 11394);
            mem.WriteU8(c.V1 + 12, 0);
            // Halfword +10 copies the value at base-11394, +8 takes the value at base-11396 plus
            // 4, and +14 copies the value at base-11380.
            mem.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU16(c.V0 - 11396);
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.V1 + 8, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S0);
            c.V0 = 192;
            mem.WriteU8(c.V1 + 24, (byte)c.V0);
            c.V0 = 12;
            mem.WriteU8(c.V1 + 25, (byte)c.V0);
            c.V0 = 511;
            mem.WriteU16(c.V1 + 38, (ushort)c.V0);
            mem.WriteU16(c.V1 + 50, 0);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            // Byte +13 gets 12n − 128 truncated to 8 bits: n=1 gives -116, which is stored as 140.
            c.V0 = c.V0 - 128u;
            mem.WriteU8(c.V1 + 13, (byte)c.V0);
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCutsceneActorName_cen(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_cen.DrawCutsceneActorName_cen, c, m)) return;
            DrawCutsceneActorName_cen_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCutsceneActorName_cen_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the entity from A1 for the failure path, and S0 keeps the table index from
            // A0.
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 & 65535u;
            c.V0 = c.V0 << 2;
            c.A1 = 0;
            mem.WriteU32(c.SP + 24, c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // Reads a string pointer from a word table at a fixed base plus 1668, indexed by the
            // low 16 bits of A0.
            c.A2 = mem.ReadU32(c.At + 1668);
            c.V0 = 255;
            // Counts characters. The byte pair 0xFF,0x00 ends the string, 0xFF followed by a
            // nonzero byte counts as one character, other nonzero bytes count once, and zero bytes
            // are skipped. For example, 12 00 34 FF 05 FF 00 gives 3.
            while(true) {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 != c.V0) {
                    c.A2 = c.A2 + 1;
                } else {
                    c.A2 = c.A2 + 1;
                    c.V1 = mem.ReadU8(c.A2);
                    if (c.V1 == 0) {
                        c.A2 = c.A2 + 1;
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                if (c.V1 != 0) {
                    c.A1 = c.A1 + 1;
                }
            }
            c.A0 = 6;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = c.A1 & 65535u;
            c.RA = 2149114548u;
            // Requests nodes through the same function pointer as SetCutsceneScript_cen, with A0=6
            // and the count in A1. A result of 0xFFFF destroys the entity in S1 and returns.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 2149114576u;
                DestroyEntity_cen(c, m);
                goto L0;
            }
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            // The node address is 52·index plus the table base, as in SetCutsceneScript_cen; the
            // index itself is stored at base-11348.
            c.A0 = c.V0 + c.V1;
            c.V1 = 2149187584u;
            c.V1 = c.V1 - 11348u;
            c.V0 = c.S0 & 65535u;
            c.V0 = c.V0 << 2;
            mem.WriteU32(c.V1, c.A1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 1668);
            // The string is read again from its start. If the node address is zero, nothing is
            // written.
            if (c.A0 == 0) {
                c.A3 = 56;
            } else {
                c.A3 = 56;
                c.T4 = 6;
                c.T3 = 30;
                c.T2 = 406;
                c.T1 = 511;
                c.A1 = 8;
                // T0 points at base-11392; its halfword plus 6 becomes each node's +10.
                c.T0 = c.V1 - 44u;
                do {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A2);
                // A zero byte uses no node and only adds 4 to the running value in A3. The
                // continue jumps to the loop test, which still sees the same node.
                if (c.V1 != 0) {
                    c.A2 = c.A2 + 1;
                } else {
                    c.A2 = c.A2 + 1;
                    c.A3 = c.A3 + 4;
                    continue;
                }
                // The low nibble ×8 goes to +12 and the high nibble ×8 to +13, so byte 0x35 gives
                // 40 and 24.
                c.V0 = c.V1 & 15;
                c.V0 = c.V0 << 3;
                mem.WriteU8(c.A0 + 12, (byte)c.V0);
                c.V0 = c.V1 & 240;
                c.V0 = (uint)(int)c.V0 >> 1;
                mem.WriteU8(c.A0 + 7, (byte)c.T4);
                mem.WriteU16(c.A0 + 26, (ushort)c.T3);
                mem.WriteU16(c.A0 + 14, (ushort)c.T2);
                mem.WriteU8(c.A0 + 13, (byte)c.V0);
                mem.WriteU8(c.A0 + 25, (byte)c.A1);
                mem.WriteU8(c.A0 + 24, (byte)c.A1);
                mem.WriteU16(c.A0 + 38, (ushort)c.T1);
                mem.WriteU16(c.A0 + 50, (ushort)c.A1);
                // +8 starts at 56 and grows by 8 per character, so the first three characters get
                // 56, 64 and 72.
                mem.WriteU16(c.A0 + 8, (ushort)c.A3);
                c.V0 = mem.ReadU16(c.T0);
                c.A3 = c.A3 + 8;
                c.V0 = c.V0 + 6;
                mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                // Moves to the linked node; the loop ends when a node's link word is zero.
                c.A0 = mem.ReadU32(c.A0);
            } while (c.A0 != 0);
            }
            L0:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneEnd_cen(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_cen.SetCutsceneEnd_cen, c, m)) return;
            SetCutsceneEnd_cen_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneEnd_cen_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Stores the argument plus 1048576 as the script pointer that CutsceneRun_cen reads,
            // resets its 16-bit counter to 0 and sets the shared flag at base-11340 to 1.
            c.V0 = 1048576;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1;
            c.At = 2149187584u;
            mem.WriteU32(c.At - 11336, c.A0);
            c.At = 2149187584u;
            mem.WriteU16(c.At - 11338, 0);
            c.At = 2149187584u;
            mem.WriteU16(c.At - 11340, (ushort)c.V0);
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneRun_cen(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_cen.CutsceneRun_cen, c, m)) return;
            CutsceneRun_cen_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneRun_cen_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            // A0 is the 16-bit counter at base-11338, and S1 = A0+2 is the script pointer word
            // directly after it.
            c.A0 = 2149187584u;
            c.A0 = c.A0 - 11338u;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = mem.ReadU16(c.A0);
            // The counter is incremented as 16 bits. Once it reads 65535, the flag at base-11340
            // is cleared and no record runs.
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.A0);
            c.V0 = 65534;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.S1 = c.A0 + 2;
                goto L2;
            }
            c.S1 = c.A0 + 2;
            c.At = 2149187584u;
            mem.WriteU16(c.At - 11340, 0);
            goto L6;
            L0:
            Interrupts.Poll(c, m);
            mem.WriteU32(c.S1, c.A1);
            goto L6;
            L1:
            Interrupts.Poll(c, m);
            mem.WriteU32(c.S1, c.A2);
            goto L6;
            L2:
            c.S2 = 1;
            while(true) {
                Interrupts.Poll(c, m);
                // Each record begins with a big-endian 16-bit time, so bytes 0x01,0x2C give 300.
                // While the counter is below that time, the pointer is rewound to the record start
                // and the method returns, so the record is tried again on a later call.
                c.A1 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU16(c.S1 - 2u);
                c.V0 = c.A1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.A1);
                c.A2 = c.A1 + 2;
                mem.WriteU32(c.S1, c.A2);
                c.V0 = mem.ReadU8(c.A1 + 1);
                c.A0 = c.A0 << 8;
                c.V0 = c.V0 | c.A0;
                c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
                if (c.V1 != 0) {
                    c.V0 = c.A1 + 3;
                    goto L0;
                }
                // Once the time is reached, the opcode byte at +2 selects the action and the
                // operands follow from +3.
                c.V0 = c.A1 + 3;
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.A1 + 2);
                // Opcode 1 falls through to the code after this block, which destroys the entity
                // whose index is at +3 and moves past the 4-byte record.
                if (c.V1 == c.S2) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V0 = c.A1 + 4;
                            goto L3;
                        }
                        c.V0 = c.A1 + 4;
                        continue;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L4;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0) {
                        c.V0 = c.A1 + 4;
                        goto L5;
                    }
                    // An opcode above 3 leaves the pointer just after its opcode byte, and the
                    // loop continues.
                    c.V0 = c.A1 + 4;
                    continue;
                    L3:
                    mem.WriteU32(c.S1, c.V0);
                    c.V1 = mem.ReadU8(c.A1 + 3);
                    // The entity address is index·188 plus a fixed base, from (3i·16 − i)·4 =
                    // 188i; index 2 gives offset 376.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 25304;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.RA = 2149115132u;
                    // Opcode 0 destroys and then refills the entity. The next byte goes to +38 and
                    // also selects the word copied from a fixed table into +40. Two 2-byte fields
                    // then follow for +2 and +6.
                    DestroyEntity_cen(c, m);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = c.V1 + 1;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.V1);
                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 38);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At + 912);
                    mem.WriteU32(c.S0 + 40, c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = c.V1 + 1;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.V1);
                    // Each field is first·16 OR second, and a halfword from a fixed address is
                    // then subtracted. For example, bytes 0x12,0x05 give 0x125 before the
                    // subtraction. The whole record takes 9 bytes.
                    c.V0 = c.V0 << 4;
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = c.V1 + 1;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = c.V1 + 1;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.V1);
                    c.V0 = c.V0 << 4;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = c.V1 + 1;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU16(c.V1 + 12430);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU16(c.V1 + 12434);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    continue;
                }
                c.V0 = c.A1 + 4;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.A1 + 3);
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 25304;
                c.A0 = c.A0 + c.V0;
                c.RA = 2149115432u;
                DestroyEntity_cen(c, m);
                continue;
                L4:
                c.V0 = 2149187584u;
                c.V0 = mem.ReadU32(c.V0 - 11336);
                c.V1 = 2149187584u;
                c.V1 = mem.ReadU32(c.V1 - 11228);
                c.V0 = mem.ReadU8(c.V0);
                c.V0 = c.V1 >> ((int)c.V0 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.A1 + 4;
                    goto L1;
                }
                c.V0 = c.A1 + 4;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.A1 + 3);
                c.V0 = c.S2 << ((int)c.V0 & 31);
                c.V0 = ~(0u | c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 2149187584u;
                mem.WriteU32(c.At - 11228, c.V0);
                continue;
                L5:
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.A1 + 3);
                c.V1 = 2149187584u;
                c.V1 = mem.ReadU32(c.V1 - 11228);
                c.V0 = c.S2 << ((int)c.V0 & 31);
                c.V0 = c.V0 | c.V1;
                c.At = 2149187584u;
                mem.WriteU32(c.At - 11228, c.V0);
            }
            // Restores RA, S2, S1 and S0 from the slots saved at entry and pops the 32-byte frame.
            L6:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ScaleCutsceneAvatar_cen(CpuContext c, IMemory m)
        {
            // Returns at once when PreHook.Run gives false; otherwise it hands the same context
            // and memory to ScaleCutsceneAvatar_cen_Impl.
            if (!PreHook.Run(Translation.ScriptFunctions_cen.ScaleCutsceneAvatar_cen, c, m)) return;
            ScaleCutsceneAvatar_cen_Impl(c, m);
        }
    }
}
