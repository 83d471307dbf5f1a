/*
 * Three methods that each carry out one stage of a small state machine per call, working on a
 * register context and emulated memory, so a caller must invoke them repeatedly to move them
 * forward. TE5_PunchAttack and func_801D2348 share one layout. The step byte sits at +132 of the
 * object whose address is stored at 0x80070000-0x3D94. Step 0 reserves a slot through a function
 * pointer and builds a 52-byte record, keeping the record's address at +124 and the slot index at
 * +100, and step 2 releases the slot through a second function pointer. TE5_fireballHelper instead
 * keys off byte +12 of the record passed in A0. It aims, fills another record found by
 * TE5_FindFirstUnkPrim from that same +124, and fades six bytes. Every method saves RA and the S
 * registers it uses on the emulated stack at entry and restores them at one shared exit label.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Numerics;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// Moves the step byte at +132 of the shared object one stage per call: step 0 reserves a slot
    /// and builds its record, step 1 animates it until its +28 field passes 56, and step 2 releases
    /// the slot. Any other value, such as 3 after a release or 4 after a failed reservation, makes
    /// the call return without effect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_PunchAttack(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000;
        // V1 keeps the shared object for the dispatch below; the step-2 branch at L7 still relies
        // on it, since no path to L7 reloads V1.
        c.V1 = mem.ReadU32((ulong)(uint)(c.V1 + -0x3D94));
        // The 24-byte frame holds RA and S0, which the calls below overwrite, and every path
        // leaves through L8 to restore them.
        c.SP = c.SP - 24;
        mem.WriteU32((ulong)(uint)(c.SP + 20), (uint)c.RA);
        mem.WriteU32((ulong)(uint)(c.SP + 16), (uint)c.S0);
        c.A1 = mem.ReadU8((ulong)(uint)(c.V1 + 132));
        c.V0 = 1;
        
        // Step 1 goes to L4, 0 to L0 and 2 to L7; the step byte is read unsigned, so the signed
        // test below is true only for 0 and 1, and every other value returns.
        if (c.A1 == c.V0)
        {
            c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
            goto L4;
        }
        c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
        if (c.V0 != 0)
        {
            // A0 = 4 is set before the zero test so that it is the first argument of the
            // reservation call at L0, with A1 = 2.
            c.A0 = 4;
            if (c.A1 == 0)
            {
                goto L0;
            }
            goto L8;
        }
        c.V0 = 2;
        
        if (c.A1 == c.V0)
        {
            goto L7;
        }
        goto L8;
    L0:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((ulong)(uint)(c.V0 + -0x394C));
        c.A1 = 2;
        c.RA = 0x801D20BC;
        Dispatcher.Call(c, m, c.V0);
        // Shifting left then arithmetically right by 16 sign-extends the low half of the result,
        // so a returned 0xFFFF becomes -1 and takes the failure path.
        c.V0 = (uint)((int)c.V0 << 16);
        c.A2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        
        // On -1, L3 stores 3 and L6 then adds one, leaving step 4, which matches no case, so later
        // calls return at once.
        if (c.A2 == c.V0)
        {
            c.V0 = (uint)((int)c.A2 << 1);
            goto L3;
        }
        // These shifts and adds compute A2 * 52 as ((2·A2 + A2)·4 + A2)·4. For index 2 that gives
        // ((4+2)·4+2)·4 = 104, so S0 = 0x80086A9C + 104 = 0x80086B04.
        c.V0 = (uint)((int)c.A2 << 1);
        c.V0 = c.V0 + c.A2;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V0 = c.V0 + c.A2;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6A9C;
        c.S0 = c.V0 + c.V1;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32((ulong)(uint)(c.A1 + -0x3D94));
        c.A0 = c.S0;
        c.V0 = mem.ReadU32((ulong)(uint)(c.A1 + 52));
        c.V1 = 0x800000;
        // The index (+100) and record address (+124) are kept for steps 1 and 2, which reload them
        // rather than reserving again; bit 0x800000 of +52 is set here and cleared on release.
        mem.WriteU32((ulong)(uint)(c.A1 + 100), (uint)c.A2);
        mem.WriteU32((ulong)(uint)(c.A1 + 124), (uint)c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32((ulong)(uint)(c.A1 + 52), (uint)c.V0);
        c.RA = 0x801D2114;
        // A0 equals S0 here, so TE5_UnkPolyFunc2 runs on the new record before the fields below
        // are filled.
        TE5_UnkPolyFunc2(c, m);
        c.V0 = 19;
        mem.WriteU16((ulong)(uint)(c.S0 + 26), (ushort)c.V0);
        c.V0 = 112;
        mem.WriteU8((ulong)(uint)(c.S0 + 13), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S0 + 25), (byte)c.V0);
        c.V0 = 127;
        mem.WriteU8((ulong)(uint)(c.S0 + 37), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S0 + 49), (byte)c.V0);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((ulong)(uint)(c.V1 + -0x3D94));
        c.V0 = 549;
        mem.WriteU16((ulong)(uint)(c.S0 + 14), (ushort)c.V0);
        // A nonzero +20 on the shared object puts 47 in +12 and 0 in +24, sets the pointed-to +20
        // four above the object's +2 and stores 2 in its +14. Zero swaps the two bytes, goes four
        // below, and stores 0xFFFE (-2) in +14.
        c.V0 = mem.ReadU16((ulong)(uint)(c.V1 + 20));
        
        if (c.V0 == 0)
        {
            c.V0 = 47;
            goto L1;
        }
        c.V0 = 47;
        c.V0 = mem.ReadU16((ulong)(uint)(c.V1 + 2));
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 + 4;
        mem.WriteU16((ulong)(uint)(c.V1 + 20), (ushort)c.V0);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = 2;
        mem.WriteU16((ulong)(uint)(c.V1 + 14), (ushort)c.V0);
        c.V0 = 47;
        mem.WriteU8((ulong)(uint)(c.S0 + 12), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S0 + 24), 0);
        goto L2;
    L1:
        mem.WriteU8((ulong)(uint)(c.S0 + 12), 0);
        mem.WriteU8((ulong)(uint)(c.S0 + 24), (byte)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((ulong)(uint)(c.V0 + -0x3D94));
        c.V0 = mem.ReadU16((ulong)(uint)(c.V0 + 2));
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 - 4;
        mem.WriteU16((ulong)(uint)(c.V1 + 20), (ushort)c.V0);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = 0xFFFFFFFE;
        mem.WriteU16((ulong)(uint)(c.V1 + 14), (ushort)c.V0);
    L2:
        c.V0 = mem.ReadU8((ulong)(uint)(c.S0 + 12));
        c.V1 = mem.ReadU8((ulong)(uint)(c.S0 + 24));
        mem.WriteU8((ulong)(uint)(c.S0 + 36), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S0 + 48), (byte)c.V1);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((ulong)(uint)(c.A0 + -0x3D94));
        c.V0 = mem.ReadU16((ulong)(uint)(c.A0 + 6));
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 + 1;
        mem.WriteU16((ulong)(uint)(c.V1 + 10), (ushort)c.V0);
        c.V0 = mem.ReadU16((ulong)(uint)(c.A0 + 36));
        c.V1 = 51;
        mem.WriteU16((ulong)(uint)(c.S0 + 50), (ushort)c.V1);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 + 2;
        mem.WriteU16((ulong)(uint)(c.S0 + 38), (ushort)c.V0);
        c.V0 = 128;
        // The record pointed to by the word at S0+0 starts with +42 = 128, +28 = 40 and +30 = 16,
        // and step 1 changes all three on each call.
        mem.WriteU8((ulong)(uint)(c.V1 + 42), (byte)c.V0);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = 40;
        mem.WriteU16((ulong)(uint)(c.V1 + 28), (ushort)c.V0);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = 16;
        mem.WriteU16((ulong)(uint)(c.V1 + 30), (ushort)c.V0);
        goto L6;
    L3:
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((ulong)(uint)(c.V1 + -0x3D94));
        c.V0 = 3;
        mem.WriteU8((ulong)(uint)(c.V1 + 132), (byte)c.V0);
        goto L6;
    L4:
        c.S0 = mem.ReadU32((ulong)(uint)(c.V1 + 124));
        c.V0 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = mem.ReadU8((ulong)(uint)(c.V0 + 40));
        
        if (c.V0 != 0)
        {
            c.V0 = 557;
            goto L5;
        }
        c.V0 = 549;
    L5:
        mem.WriteU16((ulong)(uint)(c.S0 + 14), (ushort)c.V0);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = mem.ReadU8((ulong)(uint)(c.V1 + 40));
        c.A0 = c.S0;
        c.V0 = c.V0 ^ 1;
        mem.WriteU8((ulong)(uint)(c.V1 + 40), (byte)c.V0);
        c.RA = 0x801D2270;
        TE5_UnkPrimHelper(c, m);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = mem.ReadU16((ulong)(uint)(c.V1 + 28));
        // Each call adds 2 to +28, subtracts 1 from +30 and lowers byte +42 by 4, since adding 252
        // wraps modulo 256.
        c.V0 = c.V0 + 2;
        mem.WriteU16((ulong)(uint)(c.V1 + 28), (ushort)c.V0);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = mem.ReadU16((ulong)(uint)(c.V1 + 30));
        c.V0 = c.V0 - 1;
        mem.WriteU16((ulong)(uint)(c.V1 + 30), (ushort)c.V0);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = mem.ReadU8((ulong)(uint)(c.V1 + 42));
        c.V0 = c.V0 + 252;
        mem.WriteU8((ulong)(uint)(c.V1 + 42), (byte)c.V0);
        c.V0 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        // +28 is read signed; from 40 it reads 42, 44, … and first passes 56 with 58 on the ninth
        // step-1 call. The first eight calls return here, and the ninth falls to L6, moving to
        // step 2 with +42 at 128 - 36 = 92 and +30 at 7.
        c.V0 = (uint)(short)mem.ReadU16((ulong)(uint)(c.V0 + 28));
        c.V0 = (uint)((int)c.V0 < 57 ? 1u : 0u);
        
        if (c.V0 != 0)
        {
            goto L8;
        }
    L6:
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((ulong)(uint)(c.V1 + -0x3D94));
        c.V0 = mem.ReadU8((ulong)(uint)(c.V1 + 132));
        c.V0 = c.V0 + 1;
        mem.WriteU8((ulong)(uint)(c.V1 + 132), (byte)c.V0);
        goto L8;
    L7:
        c.A0 = mem.ReadU32((ulong)(uint)(c.V1 + 100));
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((ulong)(uint)(c.V0 + -0x3950));
        c.RA = 0x801D230C;
        Dispatcher.Call(c, m, c.V0);
        // The mask 0xFF7FFFFF clears only the 0x800000 bit set in step 0. The step byte then
        // becomes 3, so further calls do nothing.
        c.A1 = 0xFF7F0000;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((ulong)(uint)(c.A0 + -0x3D94));
        c.A1 = c.A1 | 0xFFFF;
        c.V1 = mem.ReadU8((ulong)(uint)(c.A0 + 132));
        c.V0 = mem.ReadU32((ulong)(uint)(c.A0 + 52));
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 & c.A1;
        mem.WriteU32((ulong)(uint)(c.A0 + 52), (uint)c.V0);
        mem.WriteU8((ulong)(uint)(c.A0 + 132), (byte)c.V1);
    L8:
        c.RA = mem.ReadU32((ulong)(uint)(c.SP + 20));
        c.S0 = mem.ReadU32((ulong)(uint)(c.SP + 16));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Uses the same step byte, slot reservation, failure handling and step-2 release as
    /// TE5_PunchAttack but fills the record with other values. Its step 1 grows the record's size
    /// fields and never increments the step byte, so it repeats on every call while that byte stays
    /// 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D2348(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((ulong)(uint)(c.V1 + -0x3D94));
        c.SP = c.SP - 24;
        mem.WriteU32((ulong)(uint)(c.SP + 20), (uint)c.RA);
        mem.WriteU32((ulong)(uint)(c.SP + 16), (uint)c.S0);
        c.A1 = mem.ReadU8((ulong)(uint)(c.V1 + 132));
        c.V0 = 1;
        
        if (c.A1 == c.V0)
        {
            c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
            goto L5;
        }
        c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 4;
            if (c.A1 == 0)
            {
                goto L0;
            }
            goto L7;
        }
        c.V0 = 2;
        
        if (c.A1 == c.V0)
        {
            goto L6;
        }
        goto L7;
    L0:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((ulong)(uint)(c.V0 + -0x394C));
        c.A1 = 2;
        c.RA = 0x801D23AC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)((int)c.V0 << 16);
        c.A2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        
        if (c.A2 == c.V0)
        {
            c.V0 = (uint)((int)c.A2 << 1);
            goto L3;
        }
        // Same index-times-52 arithmetic as in TE5_PunchAttack; index 1 gives 0x80086A9C + 52 =
        // 0x80086AD0.
        c.V0 = (uint)((int)c.A2 << 1);
        c.V0 = c.V0 + c.A2;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V0 = c.V0 + c.A2;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6A9C;
        c.S0 = c.V0 + c.V1;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32((ulong)(uint)(c.A1 + -0x3D94));
        c.A0 = c.S0;
        c.V0 = mem.ReadU32((ulong)(uint)(c.A1 + 52));
        c.V1 = 0x800000;
        mem.WriteU32((ulong)(uint)(c.A1 + 100), (uint)c.A2);
        mem.WriteU32((ulong)(uint)(c.A1 + 124), (uint)c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32((ulong)(uint)(c.A1 + 52), (uint)c.V0);
        c.RA = 0x801D2404;
        TE5_UnkPolyFunc2(c, m);
        // Paired bytes get equal values directly: +12/+36 = 224, +24/+48 = 255, +13/+25 = 64 and
        // +37/+49 = 95.
        c.V0 = 26;
        mem.WriteU16((ulong)(uint)(c.S0 + 26), (ushort)c.V0);
        c.V0 = 224;
        mem.WriteU8((ulong)(uint)(c.S0 + 36), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S0 + 12), (byte)c.V0);
        c.V0 = 255;
        mem.WriteU8((ulong)(uint)(c.S0 + 48), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S0 + 24), (byte)c.V0);
        c.V0 = 64;
        mem.WriteU8((ulong)(uint)(c.S0 + 25), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S0 + 13), (byte)c.V0);
        c.V0 = 95;
        mem.WriteU8((ulong)(uint)(c.S0 + 49), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S0 + 37), (byte)c.V0);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((ulong)(uint)(c.V1 + -0x3D94));
        c.V0 = 361;
        mem.WriteU16((ulong)(uint)(c.S0 + 14), (ushort)c.V0);
        // A nonzero +20 on the shared object places the pointed-to +20 twenty below the object's
        // +2; zero places it twenty above.
        c.V0 = mem.ReadU16((ulong)(uint)(c.V1 + 20));
        
        if (c.V0 == 0)
        {
            goto L1;
        }
        c.V0 = mem.ReadU16((ulong)(uint)(c.V1 + 2));
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 - 20;
        goto L2;
    L1:
        c.V0 = mem.ReadU16((ulong)(uint)(c.V1 + 2));
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 + 20;
    L2:
        mem.WriteU16((ulong)(uint)(c.V1 + 20), (ushort)c.V0);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((ulong)(uint)(c.A0 + -0x3D94));
        c.V0 = mem.ReadU16((ulong)(uint)(c.A0 + 6));
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 + 1;
        mem.WriteU16((ulong)(uint)(c.V1 + 10), (ushort)c.V0);
        c.V1 = mem.ReadU16((ulong)(uint)(c.A0 + 36));
        c.V0 = 51;
        mem.WriteU16((ulong)(uint)(c.S0 + 50), (ushort)c.V0);
        // Only bit 16 of byte +43 is set, and its other bits are kept.
        c.V0 = mem.ReadU8((ulong)(uint)(c.S0 + 43));
        c.V0 = c.V0 | 16;
        mem.WriteU8((ulong)(uint)(c.S0 + 43), (byte)c.V0);
        c.V0 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V1 = c.V1 + 2;
        mem.WriteU16((ulong)(uint)(c.S0 + 38), (ushort)c.V1);
        // The same value 16 goes to both +28 and +30, and 256 to both +32 and +34; step 1 then
        // grows +32 and copies it into +34 so the two stay equal.
        c.V1 = 16;
        mem.WriteU16((ulong)(uint)(c.V0 + 28), (ushort)c.V1);
        c.V0 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        mem.WriteU16((ulong)(uint)(c.V0 + 30), (ushort)c.V1);
        c.V0 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V1 = 256;
        mem.WriteU16((ulong)(uint)(c.V0 + 32), (ushort)c.V1);
        c.V0 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        mem.WriteU16((ulong)(uint)(c.V0 + 34), (ushort)c.V1);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = 128;
        mem.WriteU8((ulong)(uint)(c.V1 + 42), (byte)c.V0);
        goto L4;
    L3:
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((ulong)(uint)(c.V1 + -0x3D94));
        c.V0 = 3;
        mem.WriteU8((ulong)(uint)(c.V1 + 132), (byte)c.V0);
    L4:
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((ulong)(uint)(c.V1 + -0x3D94));
        c.V0 = mem.ReadU8((ulong)(uint)(c.V1 + 132));
        c.V0 = c.V0 + 1;
        mem.WriteU8((ulong)(uint)(c.V1 + 132), (byte)c.V0);
        goto L7;
    L5:
        c.S0 = mem.ReadU32((ulong)(uint)(c.V1 + 124));
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = mem.ReadU16((ulong)(uint)(c.V1 + 26));
        c.V0 = c.V0 + 64;
        mem.WriteU16((ulong)(uint)(c.V1 + 26), (ushort)c.V0);
        c.V1 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V0 = mem.ReadU16((ulong)(uint)(c.V1 + 32));
        c.V0 = c.V0 + 64;
        mem.WriteU16((ulong)(uint)(c.V1 + 32), (ushort)c.V0);
        c.V0 = mem.ReadU32((ulong)(uint)(c.S0 + 0));
        c.V1 = mem.ReadU16((ulong)(uint)(c.V0 + 32));
        c.A0 = c.S0;
        mem.WriteU16((ulong)(uint)(c.V0 + 34), (ushort)c.V1);
        c.RA = 0x801D257C;
        TE5_UnkPrimHelper(c, m);
        goto L7;
    L6:
        c.A0 = mem.ReadU32((ulong)(uint)(c.V1 + 100));
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((ulong)(uint)(c.V0 + -0x3950));
        c.RA = 0x801D259C;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0xFF7F0000;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((ulong)(uint)(c.A0 + -0x3D94));
        c.A1 = c.A1 | 0xFFFF;
        c.V1 = mem.ReadU8((ulong)(uint)(c.A0 + 132));
        c.V0 = mem.ReadU32((ulong)(uint)(c.A0 + 52));
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 & c.A1;
        mem.WriteU32((ulong)(uint)(c.A0 + 52), (uint)c.V0);
        mem.WriteU8((ulong)(uint)(c.A0 + 132), (byte)c.V1);
    L7:
        c.RA = mem.ReadU32((ulong)(uint)(c.SP + 20));
        c.S0 = mem.ReadU32((ulong)(uint)(c.SP + 16));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Runs a three-state cycle on the record passed in A0 (kept in S2), keyed by byte +12 with
    /// byte +13 as a countdown. State 0 resets six bytes to 128, turns the heading at +44 by the
    /// step at +46, projects an offset point and may compute a new step. State 1 fills a record
    /// from TE5_FindFirstUnkPrim with this one's data. State 2 fades the six bytes over eight calls
    /// and then clears +12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_fireballHelper(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 56-byte frame saves S0–S3 and RA, and sp+16..+31 serve as scratch space for the
        // fixed-point sums below.
        c.SP = c.SP - 56;
        mem.WriteU32((ulong)(uint)(c.SP + 40), (uint)c.S2);
        c.S2 = c.A0;
        mem.WriteU32((ulong)(uint)(c.SP + 48), (uint)c.RA);
        mem.WriteU32((ulong)(uint)(c.SP + 44), (uint)c.S3);
        mem.WriteU32((ulong)(uint)(c.SP + 36), (uint)c.S1);
        mem.WriteU32((ulong)(uint)(c.SP + 32), (uint)c.S0);
        c.V1 = mem.ReadU8((ulong)(uint)(c.S2 + 12));
        c.V0 = 1;
        
        // State 1 goes to L7, state 0 to L0 with V0 = 128 as the reset value, and state 2 to L11
        // with S3 pointing at the first of the bytes to fade; other values return.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L7;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 128;
            if (c.V1 == 0)
            {
                goto L0;
            }
            goto L23;
        }
        c.V0 = 2;
        
        if (c.V1 == c.V0)
        {
            c.S3 = c.S2 + 16;
            goto L11;
        }
        c.S3 = c.S2 + 16;
        goto L23;
    L0:
        c.S0 = mem.ReadU16((ulong)(uint)(c.S2 + 44));
        c.V1 = mem.ReadU16((ulong)(uint)(c.S2 + 46));
        mem.WriteU8((ulong)(uint)(c.S2 + 16), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S2 + 4), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S2 + 17), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S2 + 5), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S2 + 18), (byte)c.V0);
        mem.WriteU8((ulong)(uint)(c.S2 + 6), (byte)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((ulong)(uint)(c.V0 + -0x3D94));
        // The heading +44 moves by the turn step +46 and wraps into 0..4095 through the mask; for
        // example 4090 + 10 = 4100 becomes 4.
        c.S0 = (uint)(c.S0 + c.V1);
        c.S0 = c.S0 & 4095;
        c.A0 = c.S0;
        c.V1 = mem.ReadU16((ulong)(uint)(c.V0 + 36));
        c.V0 = 55;
        mem.WriteU16((ulong)(uint)(c.S2 + 50), (ushort)c.V0);
        mem.WriteU16((ulong)(uint)(c.S2 + 44), (ushort)c.S0);
        c.V1 = c.V1 + 2;
        mem.WriteU16((ulong)(uint)(c.S2 + 38), (ushort)c.V1);
        c.RA = 0x801D2680;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // The rcos and rsin results are scaled by 128 and the sine is negated; a result of 4096
        // becomes 0x80000, adding 8 to the high half of a 32-bit sum.
        c.V0 = (uint)((int)c.V0 << 7);
        mem.WriteU32((ulong)(uint)(c.SP + 24), (uint)c.V0);
        c.RA = 0x801D2690;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 << 7);
        c.V0 = 0 - c.V0;
        mem.WriteU32((ulong)(uint)(c.SP + 28), (uint)c.V0);
        // The stack builds two 32-bit values, +8 as the high half with +14 as the low half and +10
        // high with +26 low. Each gets its offset added, so carries out of the low half reach the
        // high half.
        c.V1 = mem.ReadU16((ulong)(uint)(c.S2 + 8));
        c.A0 = mem.ReadU32((ulong)(uint)(c.SP + 24));
        mem.WriteU16((ulong)(uint)(c.SP + 18), (ushort)c.V1);
        c.V1 = mem.ReadU16((ulong)(uint)(c.S2 + 14));
        mem.WriteU16((ulong)(uint)(c.SP + 16), (ushort)c.V1);
        c.V1 = mem.ReadU16((ulong)(uint)(c.S2 + 10));
        mem.WriteU16((ulong)(uint)(c.SP + 22), (ushort)c.V1);
        c.V1 = mem.ReadU32((ulong)(uint)(c.SP + 16));
        c.A1 = mem.ReadU16((ulong)(uint)(c.S2 + 26));
        c.V1 = c.V1 + c.A0;
        mem.WriteU32((ulong)(uint)(c.SP + 16), (uint)c.V1);
        mem.WriteU16((ulong)(uint)(c.SP + 20), (ushort)c.A1);
        c.V1 = mem.ReadU32((ulong)(uint)(c.SP + 20));
        c.A0 = mem.ReadU16((ulong)(uint)(c.SP + 18));
        c.V1 = c.V1 + c.V0;
        mem.WriteU32((ulong)(uint)(c.SP + 20), (uint)c.V1);
        // The high halves go to +20 and +22 rather than back to +8 and +10, so the base stays put
        // and each pass recomputes the offset point from it; the low halves replace +14 and +26.
        mem.WriteU16((ulong)(uint)(c.S2 + 20), (ushort)c.A0);
        c.V0 = mem.ReadU16((ulong)(uint)(c.SP + 16));
        c.V1 = mem.ReadU8((ulong)(uint)(c.S2 + 36));
        mem.WriteU16((ulong)(uint)(c.S2 + 14), (ushort)c.V0);
        c.V0 = mem.ReadU16((ulong)(uint)(c.SP + 22));
        mem.WriteU16((ulong)(uint)(c.S2 + 22), (ushort)c.V0);
        c.V0 = mem.ReadU16((ulong)(uint)(c.SP + 20));
        
        // A nonzero +36 skips re-aiming and keeps the current turn step; when it is zero it is set
        // to 5 and a new +46 is computed below.
        if (c.V1 != 0)
        {
            mem.WriteU16((ulong)(uint)(c.S2 + 26), (ushort)c.V0);
            goto L6;
        }
        mem.WriteU16((ulong)(uint)(c.S2 + 26), (ushort)c.V0);
        c.V0 = 5;
        mem.WriteU8((ulong)(uint)(c.S2 + 36), (byte)c.V0);
        c.RA = 0x801D2718;
        Random_te5(c, m);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((ulong)(uint)(c.A0 + -0x3D94));
        c.V1 = mem.ReadU16((ulong)(uint)(c.A0 + 20));
        
        // Target x is the shared object's +2 moved by 0 or 16 on one random bit, upward when its
        // +20 is nonzero and downward otherwise.
        if (c.V1 == 0)
        {
            c.V0 = c.V0 & 1;
            goto L1;
        }
        c.V0 = c.V0 & 1;
        c.V1 = (uint)(short)mem.ReadU16((ulong)(uint)(c.A0 + 2));
        c.V0 = c.V0 << 4;
        c.S0 = c.V1 + c.V0;
        goto L2;
    L1:
        c.V1 = (uint)(short)mem.ReadU16((ulong)(uint)(c.A0 + 2));
        c.V0 = c.V0 << 4;
        c.S0 = c.V1 - c.V0;
    L2:
        c.RA = 0x801D2758;
        Random_te5(c, m);
        // A second random value picks 0, 8, 16 or 24, added to the shared object's +6 less 12 to
        // give target y.
        c.V0 = c.V0 & 3;
        c.V0 = c.V0 << 3;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((ulong)(uint)(c.V1 + -0x3D94));
        c.A1 = (uint)(short)mem.ReadU16((ulong)(uint)(c.S2 + 20));
        c.A0 = (uint)(short)mem.ReadU16((ulong)(uint)(c.V1 + 6));
        // ratan2 receives own +22 minus target y and target x minus own +20, so the y difference
        // is negated like the sine above.
        c.A1 = c.S0 - c.A1;
        c.A0 = c.A0 + c.V0;
        c.V0 = (uint)(short)mem.ReadU16((ulong)(uint)(c.S2 + 22));
        c.A0 = c.A0 - 12;
        c.A0 = c.V0 - c.A0;
        c.RA = 0x801D2788;
        SoTN_main.ratan2(c, m);
        c.V1 = mem.ReadU16((ulong)(uint)(c.S2 + 44));
        // The difference from the current heading is taken as a signed 16-bit value. One above
        // 2048 is replaced by 4096 minus it, and one below -2048 has 4096 added.
        c.A0 = (uint)(c.V0 - c.V1);
        c.V0 = (uint)((int)c.A0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 2049 ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.V1 = c.A0;
            goto L3;
        }
        c.V0 = 4096;
        c.V1 = (uint)(c.V0 - c.A0);
    L3:
        c.V0 = (uint)((int)c.V1 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < -2048 ? 1u : 0u);
        if (c.V0 == 0)
        {
            goto L4;
        }
        c.A0 = 0x66660000;
        c.V1 = (uint)((int)c.V1 + 4096);
        goto L5;
    L4:
        c.A0 = 0x66660000;
    L5:
        c.A0 = c.A0 | 0x6667;
        // Multiplying by 0x66666667, keeping the high word, shifting right by one and subtracting
        // the sign bit divides by 5 toward zero. 1000 gives 200; -7 gives a high word of -3, then
        // -2, minus -1, giving -1.
        c.V1 = (uint)((int)c.V1 << 16);
        c.V0 = (uint)((int)c.V1 >> 16);
        var product = (long)(int)c.V0 * (long)(int)c.A0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = (uint)c.HI;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V0 - c.V1;
        // That fifth becomes the turn step that the next state-0 pass adds to the heading.
        mem.WriteU16((ulong)(uint)(c.S2 + 46), (ushort)c.V1);
    L6:
        c.V0 = mem.ReadU8((ulong)(uint)(c.S2 + 12));
        c.V1 = 1;
        goto L10;
    L7:
        c.V0 = mem.ReadU8((ulong)(uint)(c.S2 + 13));
        c.V0 = c.V0 - 1;
        mem.WriteU8((ulong)(uint)(c.S2 + 13), (byte)c.V0);
        c.V0 = c.V0 & 255;
        
        if (c.V0 != 0)
        {
            goto L23;
        }
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((ulong)(uint)(c.V0 + -0x3D94));
        c.A0 = mem.ReadU32((ulong)(uint)(c.V0 + 124));
        c.RA = 0x801D282C;
        // The search starts from the record address the shared object keeps at +124.
        TE5_FindFirstUnkPrim(c, m);
        c.A0 = c.V0;
        
        if (c.A0 == 0)
        {
            goto L23;
        }
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((ulong)(uint)(c.V0 + -0x3D94));
        c.V0 = mem.ReadU16((ulong)(uint)(c.V0 + 20));
        
        // The new record's +8 is this record's +20 plus 1 when the shared +20 is nonzero and minus
        // 1 otherwise, and its +10 is this record's +22. The copy's base is therefore this
        // record's offset point.
        if (c.V0 != 0)
        {
            goto L8;
        }
        c.V0 = mem.ReadU16((ulong)(uint)(c.S2 + 20));
        c.V0 = c.V0 - 1;
        goto L9;
    L8:
        c.V0 = mem.ReadU16((ulong)(uint)(c.S2 + 20));
        c.V0 = c.V0 + 1;
    L9:
        mem.WriteU16((ulong)(uint)(c.A0 + 8), (ushort)c.V0);
        c.V0 = mem.ReadU16((ulong)(uint)(c.S2 + 22));
        mem.WriteU16((ulong)(uint)(c.A0 + 10), (ushort)c.V0);
        c.V0 = mem.ReadU16((ulong)(uint)(c.S2 + 14));
        mem.WriteU16((ulong)(uint)(c.A0 + 14), (ushort)c.V0);
        c.V1 = mem.ReadU16((ulong)(uint)(c.S2 + 26));
        // The copy also gets +43 = 2, the same heading and turn step, and +36 one lower, since
        // adding 255 wraps modulo 256. Each copy therefore carries a count one below its source.
        c.V0 = 2;
        mem.WriteU8((ulong)(uint)(c.A0 + 43), (byte)c.V0);
        mem.WriteU16((ulong)(uint)(c.A0 + 26), (ushort)c.V1);
        c.V0 = mem.ReadU16((ulong)(uint)(c.S2 + 44));
        mem.WriteU16((ulong)(uint)(c.A0 + 44), (ushort)c.V0);
        c.V0 = mem.ReadU16((ulong)(uint)(c.S2 + 46));
        mem.WriteU16((ulong)(uint)(c.A0 + 46), (ushort)c.V0);
        c.V0 = mem.ReadU8((ulong)(uint)(c.S2 + 36));
        c.V0 = c.V0 + 255;
        mem.WriteU8((ulong)(uint)(c.A0 + 36), (byte)c.V0);
        c.V0 = mem.ReadU8((ulong)(uint)(c.S2 + 12));
        // V1 = 8 becomes the state-2 countdown, and L10 moves the state byte to 2.
        c.V1 = 8;
    L10:
        mem.WriteU8((ulong)(uint)(c.S2 + 13), (byte)c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU8((ulong)(uint)(c.S2 + 12), (byte)c.V0);
        goto L23;
    L11:
        c.S1 = 0;
    L12:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.S0 = c.S3 + c.S1;
        c.RA = 0x801D28E4;
        Random_te5(c, m);
        c.V0 = c.V0 & 1;
        
        if (c.V0 != 0)
        {
            goto L13;
        }
        c.V0 = mem.ReadU8((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 + 244;
        goto L14;
    L13:
        c.V0 = mem.ReadU8((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 + 232;
    L14:
        mem.WriteU8((ulong)(uint)(c.S0 + 0), (byte)c.V0);
        c.V0 = mem.ReadU8((ulong)(uint)(c.S0 + 0));
        // The bytes start at 128 and only shrink, so a result of 193 or more can only come from
        // wrapping below zero and is clamped to 0; for example 8 - 12 wraps to 252 and is stored
        // as 0.
        c.V0 = (uint)(c.V0 < 193 ? 1u : 0u);
        
        if (c.V0 != 0)
        {
            goto L15;
        }
        c.S1 = c.S1 + 1;
        mem.WriteU8((ulong)(uint)(c.S0 + 0), 0);
        goto L16;
    L15:
        c.S1 = c.S1 + 1;
    L16:
        c.V0 = (uint)((int)c.S1 < 3 ? 1u : 0u);
        if (c.V0 != 0)
        {
            goto L12;
        }
        c.S3 = c.S2 + 4;
        c.S1 = 0;
    L17:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.S0 = c.S3 + c.S1;
        c.RA = 0x801D2940;
        Random_te5(c, m);
        c.V0 = c.V0 & 1;
        
        if (c.V0 != 0)
        {
            goto L18;
        }
        c.V0 = mem.ReadU8((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 + 248;
        goto L19;
    L18:
        c.V0 = mem.ReadU8((ulong)(uint)(c.S0 + 0));
        c.V0 = c.V0 + 240;
    L19:
        mem.WriteU8((ulong)(uint)(c.S0 + 0), (byte)c.V0);
        c.V0 = mem.ReadU8((ulong)(uint)(c.S0 + 0));
        c.V0 = (uint)(c.V0 < 193 ? 1u : 0u);
        
        if (c.V0 != 0)
        {
            goto L20;
        }
        c.S1 = c.S1 + 1;
        mem.WriteU8((ulong)(uint)(c.S0 + 0), 0);
        goto L21;
    L20:
        c.S1 = c.S1 + 1;
    L21:
        c.V0 = (uint)((int)c.S1 < 3 ? 1u : 0u);
        if (c.V0 != 0)
        {
            goto L17;
        }
        // On the eighth state-2 call the countdown set in state 1 reaches zero, and the state byte
        // and +43 are cleared and +50 is set to 8.
        c.V0 = mem.ReadU8((ulong)(uint)(c.S2 + 13));
        c.V0 = c.V0 - 1;
        mem.WriteU8((ulong)(uint)(c.S2 + 13), (byte)c.V0);
        c.V0 = c.V0 & 255;
        
        if (c.V0 != 0)
        {
            c.V0 = 8;
            goto L23;
        }
        c.V0 = 8;
        mem.WriteU8((ulong)(uint)(c.S2 + 12), 0);
        mem.WriteU8((ulong)(uint)(c.S2 + 43), 0);
        mem.WriteU16((ulong)(uint)(c.S2 + 50), (ushort)c.V0);
    L23:
        c.RA = mem.ReadU32((ulong)(uint)(c.SP + 48));
        c.S3 = mem.ReadU32((ulong)(uint)(c.SP + 44));
        c.S2 = mem.ReadU32((ulong)(uint)(c.SP + 40));
        c.S1 = mem.ReadU32((ulong)(uint)(c.SP + 36));
        c.S0 = mem.ReadU32((ulong)(uint)(c.SP + 32));
        c.SP = c.SP + 56;
        return;
    }

}
