/*
 * Sets up per-frame drawing data for the record whose address the caller leaves in S1. It first
 * makes two calls to func_us_801C1090 and bumps a counter at S1+0x80. Once the old count passes
 * 256 it hands S1to DestroyEntity_no1. Otherwise it copies a 0x5C-byte block into the stack frame,
 * patches it and passes it to SetDrawEnv, then walks eight linked records from S1+0x7C and fills
 * their fields from constants and globals near 0x801D7000. All methods pass values through the
 * shared CpuContext registers and the PSMemory view of memory. Random_no1 steps a global 32-bit
 * seed, and Update_no1 runs Update_no1_Impl only when a hook allows it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
namespace Recompiled;
#pragma warning disable CS0162,CS0164
public static partial class SoTN_no1 {
    /// <summary>
    /// Runs in three phases that share S1: two setup calls, a counter check that can end in
    /// DestroyEntity_no1, and the drawing path that rewrites a stack copy and eight linked records.
    /// The first call uses the caller's A0 and A1 as they arrive, so the caller must load them
    /// along with S1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C1408_no1(CpuContext c, IMemory m) { PSMemory a = (PSMemory)m;
        // Only A2 is forced to 1 here. A0 and A1 go to the first call unchanged from the caller.
        c.A2 = 1u;
        // RA is loaded with the address just past each call site before every call. The epilogue
        // reloads the caller's RA from the frame.
        c.RA = 0x801C1410u;
        func_us_801C1090(c, m);
        // The second call targets 0x801D701C with A1 = 0. That same address is read back later as
        // the source of byte values copied into the first two records.
        c.A0 = 0x801D0000u;
        c.A0 = (uint)(c.A0 + (uint)((int)(short)0x701C));
        c.A1 = 0u;
        c.A2 = 1u;
        c.RA = 0x801C1424u;
        func_us_801C1090(c, m);
        // Counter at S1+0x80. The old value is tested and the incremented value is stored on both
        // paths. The compare is signed. With an old value of 256 the test 256 < 257 holds and 257
        // is stored. On the next call 257 fails the test and the destroy path runs.
        c.V0 = a.ReadU32((c.S1 + 0x80u));
        c.V1 = (uint)(c.V0 + (uint)((int)(short)0x1));
        c.V0 = (uint)((((int)c.V0 < (int)0x101) ? 1 : 0));
        if (c.V0 != 0) { goto L_801C148C; }
        // Old count of 257 or more (signed): store the bump, pass S1 in A0 to DestroyEntity_no1,
        // then jump to the epilogue without touching any drawing data.
        a.WriteU32((c.S1 + 0x80u), c.V1);
        c.A0 = c.S1;
        c.RA = 0x801C1444u;
        DestroyEntity_no1(c, m);
        goto L_801C15E4;
    L_801C148C:
        a.WriteU32((c.S1 + 0x80u), c.V1);
        // The copy source is the word at 0x8006C37C plus 4. The destination starts at SP+0x10, and
        // the copy ends when A2 reaches source+0x54.
        c.A3 = (uint)(c.SP + (uint)((int)(short)0x10));
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32((uint)(c.V0 - (uint)((int)(short)0x3C84)));
        c.S3 = 0x801D0000u;
        // S3 starts as the pointer stored at 0x801D6380. Its +0x10 word becomes SetDrawEnv's first
        // argument, and its +0x26 and +0x32 halfwords are written after that call, so S3 must
        // still hold this pointer when the call returns.
        c.S3 = a.ReadU32((uint)(c.S3 + (uint)((int)(short)0x6380)));
        c.A2 = (uint)(c.V0 + (uint)((int)(short)0x4));
        c.T0 = (uint)(c.V0 + (uint)((int)(short)0x54));
        while (true) {
            // Polls once per 16-byte block, five times in all, since the loop moves 0x50 bytes
            // before A2 equals T0.
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32((c.A2));
            c.V1 = a.ReadU32((uint)(c.A2 + (uint)((int)(short)0x4)));
            c.A0 = a.ReadU32((uint)(c.A2 + (uint)((int)(short)0x8)));
            c.A1 = a.ReadU32((uint)(c.A2 + (uint)((int)(short)0xC)));
            a.WriteU32((c.A3), c.V0);
            a.WriteU32((uint)(c.A3 + (uint)((int)(short)0x4)), c.V1);
            a.WriteU32((uint)(c.A3 + (uint)((int)(short)0x8)), c.A0);
            a.WriteU32((uint)(c.A3 + (uint)((int)(short)0xC)), c.A1);
            c.A2 = (uint)(c.A2 + (uint)(0x10u));
            // A3 is not advanced on the last pass. After the loop it points at SP+0x50, which is
            // why the tail below adds 0x10 first.
            if (c.A2 == c.T0) { break; }
            c.A3 = (uint)(c.A3 + (uint)(0x10u));
        }
        // Tail copy of 12 more bytes, from source+0x54..0x5F to SP+0x60..0x6B. That makes 0x5C
        // bytes in total at SP+0x10..SP+0x6B.
        c.A3 = (uint)(c.A3 + (uint)(0x10u));
        c.V0 = a.ReadU32((c.A2));
        c.V1 = a.ReadU32((uint)(c.A2 + (uint)((int)(short)0x4)));
        c.A0 = a.ReadU32((uint)(c.A2 + (uint)((int)(short)0x8)));
        a.WriteU32((c.A3), c.V0);
        a.WriteU32((uint)(c.A3 + (uint)((int)(short)0x4)), c.V1);
        a.WriteU32((uint)(c.A3 + (uint)((int)(short)0x8)), c.A0);
        c.V0 = 1u;
        c.V1 = (uint)((uint)(0) + (uint)((int)(short)0x180));
        // S0 takes the copied halfword at SP+0x18, sign-extended, before that slot is overwritten
        // below. It is reduced to a 0/1 flag just before the SetDrawEnv call.
        c.S0 = (uint)(int)(short)a.ReadU16((uint)(c.SP + (uint)((int)(short)0x18)));
        c.S2 = (uint)((uint)(0) + (uint)((int)(short)0x100));
        // Patches to the copy: byte SP+0x26 becomes 1 and bytes SP+0x28..0x2B become 0. Halfwords
        // 0x180, 0x100, 0x80 and 0x18 are staged at SP+0x70..0x77.
        a.WriteU8((uint)(c.SP + (uint)((int)(short)0x26)), (byte)(c.V0 & 0xFF));
        c.V0 = 0x80u;
        a.WriteU16((uint)(c.SP + (uint)((int)(short)0x74)), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x18u;
        a.WriteU8((uint)(c.SP + (uint)((int)(short)0x28)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.SP + (uint)((int)(short)0x29)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.SP + (uint)((int)(short)0x2A)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.SP + (uint)((int)(short)0x2B)), (byte)(0 & 0xFF));
        a.WriteU16((uint)(c.SP + (uint)((int)(short)0x70)), (ushort)(c.V1 & 0xFFFF));
        a.WriteU16((uint)(c.SP + (uint)((int)(short)0x72)), (ushort)(c.S2 & 0xFFFF));
        a.WriteU16((uint)(c.SP + (uint)((int)(short)0x76)), (ushort)(c.V0 & 0xFFFF));
        // The left/right word pairs are unaligned loads and stores. They move the staged words at
        // SP+0x70 and SP+0x74 into SP+0x10 and SP+0x14, so the copy's first 8 bytes read 0x180,
        // 0x100, 0x80, 0x18 as halfwords.
        c.V0 = a.ReadWordLeft(c.V0, (c.SP + 0x73u));
        c.V0 = a.ReadWordRight(c.V0, (c.SP + 0x70u));
        c.A0 = a.ReadWordLeft(c.A0, (c.SP + 0x77u));
        c.A0 = a.ReadWordRight(c.A0, (c.SP + 0x74u));
        a.WriteWordLeft((c.SP + 0x13u), c.V0);
        a.WriteWordRight((c.SP + 0x10u), c.V0);
        a.WriteWordLeft((c.SP + 0x17u), c.A0);
        a.WriteWordRight((c.SP + 0x14u), c.A0);
        c.A1 = (uint)(c.SP + (uint)((int)(short)0x10));
        // SP+0x18 and SP+0x1A become 0x180 and 0x100, replacing the halfword S0 was sampled from.
        a.WriteU16((uint)(c.SP + (uint)((int)(short)0x18)), (ushort)(c.V1 & 0xFFFF));
        a.WriteU16((uint)(c.SP + (uint)((int)(short)0x1A)), (ushort)(c.S2 & 0xFFFF));
        c.A0 = a.ReadU32((uint)(c.S3 + (uint)((int)(short)0x10)));
        // The unsigned test 0 < S0 turns any nonzero sample into 1, including a negative one such
        // as 0xFFFF sign-extended to 0xFFFFFFFF. Zero stays 0. This flag later picks the fourth
        // record's +0x1A value.
        c.S0 = (uint)((((uint)(0) < c.S0) ? 1 : 0));
        c.RA = 0x801C1520u;
        // Called with A0 = word at S3+0x10 and A1 = SP+0x10, the patched stack copy.
        SoTN_main.SetDrawEnv(c, m);
        c.V0 = 0xC5u;
        // T6, T3, T5, T1, T0, A3, T2 and T4 hold constants that are written into the first three
        // records. Nothing in between reloads them, so they must keep these values through record
        // three.
        c.T6 = (uint)((uint)(0) + (uint)((int)(short)0x11));
        c.T3 = (uint)((uint)(0) + (uint)((int)(short)0x4));
        c.T5 = (uint)((uint)(0) + (uint)((int)(short)0x19F));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x32)), (ushort)(0 & 0xFFFF));
        // Before S3 moves on, the record at the 0x801D6380 pointer gets +0x32 = 0 and +0x26 =
        // 0xC5.
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x26)), (ushort)(c.V0 & 0xFFFF));
        // S3 switches to the chain head at S1+0x7C. The word at offset 0 of each record links to
        // the next one. That link is followed seven times without checks, so the chain must hold
        // at least eight records. Most fields are written in pairs, with the same value at two
        // offsets 0xC or 0x18 apart.
        c.S3 = a.ReadU32((uint)(c.S1 + (uint)((int)(short)0x7C)));
        c.A2 = 0x801D0000u;
        c.A2 = (uint)(c.A2 + (uint)((int)(short)0x7004));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x1A)), (ushort)(c.T6 & 0xFFFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x7)), (byte)(c.T3 & 0xFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xE)), (ushort)(c.T5 & 0xFFFF));
        // 0x801D7004 is read as a byte, a halfword and a word. Each width feeds a different field
        // group below.
        c.V0 = a.ReadU8((c.A2));
        c.T1 = 0x18u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x24)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xC)), (byte)(c.V0 & 0xFF));
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32((uint)(c.V0 + (uint)((int)(short)0x7008)));
        c.V1 = 0x801D0000u;
        c.V1 = a.ReadU32((uint)(c.V1 + (uint)((int)(short)0x7004)));
        c.A0 = a.ReadU8((c.A2));
        c.T0 = 0xA0u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x19)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xD)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x31)), (byte)(c.T1 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x25)), (byte)(c.T1 & 0xFF));
        // Computes half of word[0x801D7008] - word[0x801D7004], truncated toward zero: the sign
        // bit is added before the arithmetic shift. For 10 - 3 = 7 the result is 3. For 3 - 10 =
        // -7, V1 = 1, -7 + 1 = -6, and -6 >> 1 = -3 rather than -4.
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        // The first record's +0x24/+0xC pair gets the byte at 0x801D7004, and its +0x30/+0x18 pair
        // gets that byte plus the half-difference. The second record starts at that same midpoint.
        c.A0 = c.A0 + c.V0;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x30)), (byte)(c.A0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x18)), (byte)(c.A0 & 0xFF));
        c.A0 = a.ReadU16((c.A2));
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32((uint)(c.V0 + (uint)((int)(short)0x7008)));
        c.V1 = 0x801D0000u;
        c.V1 = a.ReadU32((uint)(c.V1 + (uint)((int)(short)0x7004)));
        c.A3 = 0xB8u;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x16)), (ushort)(c.T0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xA)), (ushort)(c.T0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2E)), (ushort)(c.A3 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x22)), (ushort)(c.A3 & 0xFFFF));
        // The halfword pairs follow the same split with 0x40 added. +0x20/+0x8 gets h + 0x40 and
        // +0x2C/+0x14 gets h + half + 0x40, where h is the halfword at 0x801D7004. With h = 0x10
        // and half = 3 these are 0x50 and 0x53.
        c.A1 = (uint)(c.A0 + (uint)((int)(short)0x40));
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V0 = (uint)(c.V0 + (uint)((int)(short)0x40));
        c.A0 = c.A0 + c.V0;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x20)), (ushort)(c.A1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x8)), (ushort)(c.A1 & 0xFFFF));
        c.A1 = 0x801D0000u;
        c.A1 = (uint)(c.A1 + (uint)((int)(short)0x701C));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2C)), (ushort)(c.A0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x14)), (ushort)(c.A0 & 0xFFFF));
        // The byte at 0x801D701C fills the triples at +0x1C..0x1E and +0x4..0x6. Re-read below, it
        // also fills +0x28..0x2A and +0x10..0x12, so all four triples of this record carry one
        // value.
        c.V0 = a.ReadU8((c.A1));
        c.T2 = 0xC8u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x1E)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x1D)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x1C)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x6)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x5)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x4)), (byte)(c.V0 & 0xFF));
        c.V0 = a.ReadU8((c.A1));
        c.T4 = 0x35u;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x26)), (ushort)(c.T2 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x32)), (ushort)(c.T4 & 0xFFFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x2A)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x29)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x28)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x12)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x11)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x10)), (byte)(c.V0 & 0xFF));
        // Second record: same constants, but its ranges run from the midpoint to the values at
        // 0x801D7008. Together with the first record it covers the whole interval with no gap. A0
        // keeps the address 0x801D7008 for the byte and halfword reads.
        c.S3 = a.ReadU32((c.S3));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x7)), (byte)(c.T3 & 0xFF));
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32((uint)(c.V0 + (uint)((int)(short)0x7008)));
        c.V1 = 0x801D0000u;
        c.V1 = a.ReadU32((uint)(c.V1 + (uint)((int)(short)0x7004)));
        c.A0 = 0x801D0000u;
        c.A0 = (uint)(c.A0 + (uint)((int)(short)0x7008));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x1A)), (ushort)(c.T6 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xE)), (ushort)(c.T5 & 0xFFFF));
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        // The left end is the byte at 0x801D7004 plus the half-difference, the value the first
        // record ended on. The right end, written just below, is the byte at 0x801D7008.
        c.V1 = a.ReadU8((c.A2));
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V1 + c.V0;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x24)), (byte)(c.V1 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xC)), (byte)(c.V1 & 0xFF));
        c.V0 = a.ReadU8((c.A0));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x19)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xD)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x31)), (byte)(c.T1 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x25)), (byte)(c.T1 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x30)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x18)), (byte)(c.V0 & 0xFF));
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32((uint)(c.V0 + (uint)((int)(short)0x7008)));
        c.V1 = 0x801D0000u;
        c.V1 = a.ReadU32((uint)(c.V1 + (uint)((int)(short)0x7004)));
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = a.ReadU16((c.A2));
        c.V0 = (uint)(c.V0 + (uint)((int)(short)0x40));
        c.V1 = c.V1 + c.V0;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x20)), (ushort)(c.V1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x8)), (ushort)(c.V1 & 0xFFFF));
        // The far halfword pair is h(0x801D7008) + 0x40, matching the 0x40 offset used throughout
        // the first record.
        c.V0 = a.ReadU16((c.A0));
        c.V0 = (uint)(c.V0 + (uint)((int)(short)0x40));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2C)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x14)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x16)), (ushort)(c.T0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xA)), (ushort)(c.T0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2E)), (ushort)(c.A3 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x22)), (ushort)(c.A3 & 0xFFFF));
        c.V0 = a.ReadU8((c.A1));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x1E)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x1D)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x1C)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x6)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x5)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x4)), (byte)(c.V0 & 0xFF));
        c.V0 = 0x801D0000u;
        // The second triple pair comes from 0x801D7020, unlike in the first record, so this
        // record's two triple pairs can differ.
        c.V0 = a.ReadU8((uint)(c.V0 + (uint)((int)(short)0x7020)));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x26)), (ushort)(c.T2 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x32)), (ushort)(c.T4 & 0xFFFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x2A)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x29)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x28)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x12)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x11)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x10)), (byte)(c.V0 & 0xFF));
        // Third record: every field is a constant and its byte triples are left untouched.
        c.S3 = a.ReadU32((c.S3));
        c.V0 = (uint)((uint)(0) + (uint)((int)(short)0x116));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x1A)), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x80u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x30)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x18)), (byte)(c.V0 & 0xFF));
        c.V0 = 0x40u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x7)), (byte)(c.T3 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x24)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xC)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x19)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xD)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x31)), (byte)(c.T1 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x25)), (byte)(c.T1 & 0xFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x20)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x8)), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0xC0u;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2C)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x14)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x16)), (ushort)(c.T0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xA)), (ushort)(c.T0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2E)), (ushort)(c.A3 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x22)), (ushort)(c.A3 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x26)), (ushort)(c.T2 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x32)), (ushort)(0 & 0xFFFF));
        // Fourth record: when the sampled halfword was nonzero, +0x1A is 0x104. When it was zero,
        // +0x1A is 0x100, taken from S2.
        c.S3 = a.ReadU32((c.S3));
        if (c.S0 == 0) { goto L_801C1B84; }
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x7)), (byte)(c.T3 & 0xFF));
        c.V0 = (uint)((uint)(0) + (uint)((int)(short)0x104));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x1A)), (ushort)(c.V0 & 0xFFFF));
        goto L_801C1BA0;
    L_801C1B84:
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x7)), (byte)(c.T3 & 0xFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x1A)), (ushort)(c.S2 & 0xFFFF));
    L_801C1BA0:
        c.V0 = 0x40u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x24)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xC)), (byte)(c.V0 & 0xFF));
        c.V0 = 0xC0u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x30)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x18)), (byte)(c.V0 & 0xFF));
        c.V0 = 0xA0u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x19)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xD)), (byte)(c.V0 & 0xFF));
        c.V0 = 0xB8u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x31)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x25)), (byte)(c.V0 & 0xFF));
        // S0, S1 and S2 hold the constants 0x18, 0xC6 and 0x31 from here on. S1 no longer holds
        // the caller's pointer, and all three are reloaded from the frame in the epilogue.
        c.V0 = 0x80u;
        c.S0 = 0x18u;
        c.S1 = 0xC6u;
        c.S2 = 0x31u;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x20)), (ushort)(0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x8)), (ushort)(0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2C)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x14)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x16)), (ushort)(0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xA)), (ushort)(0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2E)), (ushort)(c.S0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x22)), (ushort)(c.S0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x26)), (ushort)(c.S1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x32)), (ushort)(c.S2 & 0xFFFF));
        // Fifth record: its +0x7 byte is set to 3 before the record is passed in A0 to
        // func_us_801C0E98. The writes after the call go through S3 again, so S3 must still point
        // at this record when the call returns.
        c.S3 = a.ReadU32((c.S3));
        c.V0 = 3u;
        c.A0 = c.S3;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x7)), (byte)(c.V0 & 0xFF));
        c.RA = 0x801C1850u;
        func_us_801C0E98(c, m);
        c.T0 = 1u;
        c.A3 = 0x80u;
        c.V0 = 0x801D0000u;
        // This record's +0x20/+0x8 and +0x2C/+0x14 pairs take the halfwords at 0x801D700C and
        // 0x801D7010 directly, with no 0x40 added.
        c.V0 = a.ReadU16((uint)(c.V0 + (uint)((int)(short)0x700C)));
        c.V1 = 0x801D0000u;
        c.V1 = a.ReadU16((uint)(c.V1 + (uint)((int)(short)0x7010)));
        c.A2 = 0x18u;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x16)), (ushort)(0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xA)), (ushort)(0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2E)), (ushort)(c.S0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x22)), (ushort)(c.S0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x26)), (ushort)(c.S1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x32)), (ushort)(0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x20)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x8)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2C)), (ushort)(c.V1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x14)), (ushort)(c.V1 & 0xFFFF));
        // Sixth record: +0x7 = 1. Only one field of each pair is set: +0xC = 0x80, +0xD = 0x18,
        // +0x8 and +0xA = 0, and bytes +0x4..0x6 are zeroed.
        c.S3 = a.ReadU32((c.S3));
        c.V0 = 4u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x7)), (byte)(c.T0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xC)), (byte)(c.A3 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xD)), (byte)(c.A2 & 0xFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x8)), (ushort)(0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xA)), (ushort)(0 & 0xFFFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x6)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x5)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x4)), (byte)(0 & 0xFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x26)), (ushort)(c.S1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x32)), (ushort)(0 & 0xFFFF));
        // Seventh record: follows the first record's pattern on the values at 0x801D6FFC and
        // 0x801D7000, with no midpoint split. The bytes go straight into +0x24/+0xC and
        // +0x30/+0x18, and the halfwords get 0x40 added. Its triples come from 0x801D7014 and
        // 0x801D7018.
        c.S3 = a.ReadU32((c.S3));
        c.V1 = 0x801D0000u;
        c.V1 = (uint)(c.V1 + (uint)((int)(short)0x6FFC));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x7)), (byte)(c.V0 & 0xFF));
        c.V0 = 0x11u;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x1A)), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x19Cu;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xE)), (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU8((c.V1));
        c.A0 = 0x801D0000u;
        c.A0 = (uint)(c.A0 + (uint)((int)(short)0x7000));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x24)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xC)), (byte)(c.V0 & 0xFF));
        c.V0 = a.ReadU8((c.A0));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x30)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x18)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x19)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xD)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x31)), (byte)(c.A2 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x25)), (byte)(c.A2 & 0xFF));
        c.V0 = a.ReadU16((c.V1));
        c.A1 = 0xA0u;
        c.V0 = (uint)(c.V0 + (uint)((int)(short)0x40));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x20)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x8)), (ushort)(c.V0 & 0xFFFF));
        c.A0 = a.ReadU16((c.A0));
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU8((uint)(c.V0 + (uint)((int)(short)0x7014)));
        c.V1 = 0xB8u;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2E)), (ushort)(c.V1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x22)), (ushort)(c.V1 & 0xFFFF));
        c.V1 = 0xC4u;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x16)), (ushort)(c.A1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xA)), (ushort)(c.A1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x26)), (ushort)(c.V1 & 0xFFFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x1E)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x1D)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x1C)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x6)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x5)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x4)), (byte)(c.V0 & 0xFF));
        c.V0 = 0x55u;
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x32)), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU8((uint)(c.V0 + (uint)((int)(short)0x7018)));
        c.A0 = (uint)(c.A0 + (uint)((int)(short)0x40));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x2C)), (ushort)(c.A0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x14)), (ushort)(c.A0 & 0xFFFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x2A)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x29)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x28)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x12)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x11)), (byte)(c.V0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x10)), (byte)(c.V0 & 0xFF));
        // Eighth and last record: like the sixth, but with +0x8 = 0x40, +0xA = 0xA0, +0x26 = 0xC4
        // and +0x32 = 0x31.
        c.S3 = a.ReadU32((c.S3));
        c.V0 = 0x40u;
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x7)), (byte)(c.T0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xC)), (byte)(c.A3 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0xD)), (byte)(c.A2 & 0xFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x8)), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0xA)), (ushort)(c.A1 & 0xFFFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x6)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x5)), (byte)(0 & 0xFF));
        a.WriteU8((uint)(c.S3 + (uint)((int)(short)0x4)), (byte)(0 & 0xFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x26)), (ushort)(c.V1 & 0xFFFF));
        a.WriteU16((uint)(c.S3 + (uint)((int)(short)0x32)), (ushort)(c.S2 & 0xFFFF));
    // Epilogue shared by both paths: it reloads RA and S0–S3 from SP+0x78..0x88 and releases the
    // 0x90-byte frame. The caller therefore gets back its own S0–S3, not the values changed above.
    L_801C15E4:
        c.RA = a.ReadU32((uint)(c.SP + (uint)((int)(short)0x88)));
        c.S3 = a.ReadU32((uint)(c.SP + (uint)((int)(short)0x84)));
        c.S2 = a.ReadU32((uint)(c.SP + (uint)((int)(short)0x80)));
        c.S1 = a.ReadU32((uint)(c.SP + (uint)((int)(short)0x7C)));
        c.S0 = a.ReadU32((uint)(c.SP + (uint)((int)(short)0x78)));
        c.SP = (uint)(c.SP + (uint)((int)(short)0x90));
        return;
    }
    /// <summary>
    /// A linear congruential step on the word at 0x800978B8: seed * 0x01010101 + 1, wrapping mod
    /// 2^32. The multiply is built from two shift-adds: y = x + (x &lt;&lt; 8), then y + (y
    /// &lt;&lt; 16). The result is left in V0 with no return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_no1(CpuContext c, IMemory m) { PSMemory a = (PSMemory)m;
        c.V1 = 0x80090000u;
        c.V1 = a.ReadU32((uint)(c.V1 + (uint)((int)(short)0x78B8)));
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)(c.V0 + (uint)(1));
        c.At = 0x80090000u;
        // The full new seed is stored before the shift, so the next call continues from all 32
        // bits. For example, seed 0 stores 1 and returns 0, and seed 2 stores 0x02020203 and
        // returns 2.
        a.WriteU32((uint)(c.At + (uint)((int)(short)0x78B8)), c.V0 & 0xFFFFFFFF);
        // A logical shift, so V0 holds only the top byte, 0 to 255.
        c.V0 = c.V0 >> 24;
    }
    /// <summary>
    /// PreHook.Run gets the first turn with WidescreenPatch.UpdateWide and the same context and
    /// memory. Only a true result lets Update_no1_Impl run. A false result returns with
    /// Update_no1_Impl skipped for this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_no1(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) { return; }
        Update_no1_Impl(c, m);
    }
}
#pragma warning restore CS0162,CS0164
