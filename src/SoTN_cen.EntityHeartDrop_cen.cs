/*
 * Entity update routines and one collision helper that run against an emulated CPU context: each
 * method reads its arguments from c.A0 to c.A3, builds a stack frame below c.SP in memory, and
 * restores the registers it saved before leaving. The three entity methods take an entity pointer
 * and branch on the 16-bit step value at offset 44, running a setup path once and a per-frame path
 * afterwards. Every call sets c.RA first, and calls through addresses stored in memory go through
 * Dispatcher.Call. State is kept in entity fields at fixed offsets and in global tables reached
 * through fixed addresses.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.Translation.ScriptFunctions_cen;
using static Recompiled.SoTN_main;
public static partial class SoTN_cen
{
    /// <summary>
    /// Runs one frame for the entity in c.A0. On step 0 it turns the 16-bit parameter at +48 into
    /// an index (parameter + 192) into a global bit array. If that bit is already set, the entity
    /// is destroyed and nothing else runs; otherwise an update routine is picked from a 16-bit
    /// table and stored at +184. Every frame then ends by calling the routine at +184 with the
    /// entity in c.A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_cen(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        c.A2 = c.A0;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V0 = mem.ReadU16(c.A2 + 44u);
        // For a nonzero step only the flag "step below 5" is kept; it is tested again below to
        // decide whether the bit may be set.
        if (c.V0 != 0)
        {
            c.V0 = (c.V0 < 5u ? 1u : 0u);
        }
        else
        {
            c.V0 = (c.V0 < 5u ? 1u : 0u);
            // Setup path: the bit index is the parameter + 192. It is stored at +180 so later
            // frames set the same bit. For example, parameter 3 gives index 195, which is byte 24,
            // bit 3.
            c.V0 = mem.ReadU16(c.A2 + 48u);
            c.A0 = c.V0 + 192u;
            c.V0 = c.A0;
            mem.WriteU16(c.A2 + 180u, (ushort)(c.V0));
            c.V0 = c.V0 & 0xFFFFu;
            c.V0 = c.V0 >> 3;
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            // Loads the byte that holds the bit; the bit is isolated by shifting right by index &
            // 7 and masking with 1.
            c.V0 = mem.ReadU8(c.At - 16660u);
            c.V1 = c.A0 & 7u;
            c.V0 = (uint)(OpHelpers.ArithShiftR32((int)c.V0, (int)c.V1 & 0x1F));
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 - 192u;
            }
            else
            {
                // The bit is already set, so the entity is destroyed and the dispatch at L0 is
                // skipped.
                c.A0 = c.A0 - 192u;
                c.A0 = c.A2;
                c.RA = 2149153376u;
                DestroyEntity_cen(c, m);
                goto L1;
            }
            // The bit is clear. Taking 192 back off makes c.A0 the raw parameter again, which then
            // indexes the 16-bit table at parameter * 2 past its base.
            c.V0 = c.A0 & 0xFFFFu;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU16(c.At + 1496u);
            // Entries below 128 select the first routine address. Entries of 128 or more select
            // the second and have 128 taken off, so 130 becomes 2.
            c.V0 = (c.A0 < 128u ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.V0 = 2149122048u;
                c.V0 = c.V0 + 23684u;
                mem.WriteU32(c.A2 + 184u, c.V0);
            }
            else
            {
                c.V0 = 2149122048u;
                c.V0 = c.V0 + 26264u;
                mem.WriteU32(c.A2 + 184u, c.V0);
                c.A0 = c.A0 - 128u;
            }
            // The value plus 0x8000 replaces the parameter at +48, so 2 becomes 0x8002. Setup then
            // falls straight into the first call of the chosen routine.
            c.V0 = 32768u;
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.A2 + 48u, (ushort)(c.V0));
            goto L0;
        }
        c.A0 = mem.ReadU16(c.A2 + 180u);
        // Only steps 1 to 4 reach this point. Once the byte at +72 is nonzero, the saved bit is
        // ORed into its byte (mask 1 << (index & 7) at byte index >> 3) and the step becomes 5.
        // This happens at most once, and a later setup with the same parameter then destroys its
        // entity at once.
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU8(c.A2 + 72u);
            if (c.V0 == 0)
            {
                c.A1 = c.A0 >> 3;
            }
            else
            {
                c.A1 = c.A0 >> 3;
                c.A0 = c.A0 & 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 16660u);
                c.V0 = c.V0 << (int)((int)(c.A0) & 31);
                c.V1 = c.V1 | c.V0;
                c.V0 = 5u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 16660u, (byte)(c.V1));
                mem.WriteU16(c.A2 + 44u, (ushort)(c.V0));
            }
        }
    L0:
        c.V0 = mem.ReadU32(c.A2 + 184u);
        c.A0 = c.A2;
        c.RA = 2149153560u;
        Dispatcher.Call(c, m, c.V0);
    L1:
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_cen(CpuContext c, IMemory m)
    {
        if (PreHook.Run(Translation.ScriptFunctions_cen.EntityMessageBox_cen, c, m))
        {
            EntityMessageBox_cen_Impl(c, m);
        }
    }

    /// <summary>
    /// Runs one frame of the entity in c.A0 through steps kept at +44; a table of block addresses
    /// picks the block for each step. The blocks set up the entity and a node chain reached through
    /// a global record, clear a rectangle, write text from the pointer at +124 into a byte buffer
    /// and load it, slide node coordinates over eight frames, and count frames until the limit at
    /// +48 is passed. +128 and +130 hold two sizes read from the text, +100 the record index and
    /// +134 a frame counter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_cen_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // S0 holds the entity across calls; S1 to S3 are used by the text loop. SP+32 to SP+38
        // form the ClearImage rectangle, SP+40 is a 16-bit value passed by address to
        // BlitChar_cen, and SP+16 to SP+24 carry the LoadTPage stack arguments.
        c.SP = c.SP - 80;
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 72u, c.RA);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (c.V1 < 5u ? 1u : 0u);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L8;
        }
        c.V0 = c.V1 << 2;
        // The 32-bit entry for the step is matched against the five block addresses. Any other
        // value is passed to Dispatcher.Call, and the method returns immediately.
        c.At = 2149122048u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 10832u);
        switch (c.V0)
        {
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            case 2149153648u:
                goto L0;
            case 2149153876u:
                goto L1;
            case 2149154352u:
                goto L3;
            case 2149154568u:
                goto L4;
            case 2149154828u:
                goto L7;
        }
    L0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1040u;
        c.RA = 2149153664u;
        InitializeEntity_cen(c, m);
        c.V1 = 65536u;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.A0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728u;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0)
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 96u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
        }
        // Calls the routine whose address is in the global word, with arguments 4 and 3. The
        // sign-extended low 16 bits of the result are a record index. A result of -1 sets step 0,
        // so this block runs again on the next frame.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 3u;
        c.RA = 2149153728u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)(OpHelpers.ArithShiftR32((int)c.V0, (int)16));
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44u, (ushort)(0u));
            goto L8;
        }
        // The shifts and adds form index * 52 (2i, 3i, 12i, 13i, 52i), so index 2 addresses the
        // record 104 bytes past the first.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S0 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        // The record heads a chain linked through the word at +0 of each node, and each node gets
        // 8 at +50.
        if (c.A1 == 0)
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                c.A1 = mem.ReadU32(c.A1 + 0u);
            }
            while (c.A1 != 0);
        }
        // The first two text bytes go to +128 and +130, and the pointer skips past them. This
        // block leaves the step unchanged.
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.V0 = mem.ReadU8(c.A0 + 0u);
        mem.WriteU16(c.S0 + 128u, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 124u);
        c.V1 = mem.ReadU8(c.A0 + 1u);
        c.V0 = c.V0 + 2u;
        mem.WriteU32(c.S0 + 124u, c.V0);
        mem.WriteU16(c.S0 + 130u, (ushort)(c.V1));
        goto L8;
    L1:
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        mem.WriteU16(c.SP + 34u, (ushort)(c.V0));
        c.V0 = 64u;
        mem.WriteU16(c.SP + 32u, (ushort)(0u));
        mem.WriteU16(c.SP + 36u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU16(c.SP + 38u, (ushort)(c.V0));
        c.RA = 2149153924u;
        ClearImage(c, m);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            c.A0 = 128u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Node 0 (c.A2 == 0) becomes the body. Its +8 and +10 get the entity position at
                // +2 and +6 minus half of each size; for example, x 128 with a size of 100 gives
                // 78.
                if (c.A2 != 0)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    mem.WriteU8(c.A1 + 7u, (byte)(c.V0));
                    c.V0 = 16u;
                    mem.WriteU16(c.A1 + 26u, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.V1 = mem.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 8u, (ushort)(c.V1));
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.V1 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU8(c.A1 + 12u, (byte)(0u));
                    mem.WriteU8(c.A1 + 13u, (byte)(c.A0));
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 10u, (ushort)(c.V1));
                    c.V0 = mem.ReadU8(c.S0 + 128u);
                    mem.WriteU8(c.A1 + 24u, (byte)(c.V0));
                    c.V1 = mem.ReadU8(c.S0 + 130u);
                    c.V0 = 417u;
                    mem.WriteU16(c.A1 + 14u, (ushort)(c.V0));
                    c.V0 = 509u;
                    mem.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                    c.V0 = 8u;
                    mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                    mem.WriteU8(c.A1 + 25u, (byte)(c.V1));
                    goto L2;
                }
                // Later nodes get a left x (+8, +32) of the body's left minus 4 and a right x
                // (+20, +44) of the body's right plus 4, for example 74 and 182. Their colour
                // bytes are cleared first, and one group is then set to 128.
                mem.WriteU8(c.A1 + 7u, (byte)(c.V0));
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4u;
                mem.WriteU16(c.A1 + 32u, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 8u, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = mem.ReadU16(c.S0 + 2u);
                mem.WriteU8(c.A1 + 40u, (byte)(0u));
                mem.WriteU8(c.A1 + 28u, (byte)(0u));
                mem.WriteU8(c.A1 + 16u, (byte)(0u));
                mem.WriteU8(c.A1 + 4u, (byte)(0u));
                mem.WriteU8(c.A1 + 41u, (byte)(0u));
                mem.WriteU8(c.A1 + 29u, (byte)(0u));
                mem.WriteU8(c.A1 + 17u, (byte)(0u));
                mem.WriteU8(c.A1 + 5u, (byte)(0u));
                mem.WriteU8(c.A1 + 42u, (byte)(0u));
                mem.WriteU8(c.A1 + 30u, (byte)(0u));
                mem.WriteU8(c.A1 + 18u, (byte)(0u));
                mem.WriteU8(c.A1 + 6u, (byte)(0u));
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4u;
                mem.WriteU16(c.A1 + 44u, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 20u, (ushort)(c.V0));
                c.V0 = 1u;
                // Node 1 uses the top edge minus 4 for all four y fields and sets the bytes at +6,
                // +18, +30 and +42. Every later node uses the bottom edge plus 4 and sets the
                // bytes at +5, +17, +29 and +41.
                if (c.A2 == c.V0)
                {
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU8(c.A1 + 42u, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 30u, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 18u, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 6u, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                }
                else
                {
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU8(c.A1 + 41u, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 29u, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 17u, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 5u, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                }
                mem.WriteU16(c.A1 + 46u, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 34u, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 22u, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 10u, (ushort)(c.V0));
                c.V0 = 508u;
                mem.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                c.V0 = 17u;
                mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
            L2:
                c.A1 = mem.ReadU32(c.A1 + 0u);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1;
        goto L6;
    L3:
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V1 = mem.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        unchecked
        {
            long acc = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)acc;
            c.HI = (uint)(acc >>> 32);
        }
        c.S2 = 2148007936u;
        c.S2 = c.S2 - 4124u;
        c.S1 = c.S2;
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.A2 = 0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            mem.WriteU16(c.SP + 40u, (ushort)(0u));
        }
        else
        {
            mem.WriteU16(c.SP + 40u, (ushort)(0u));
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S1 + 0u, (byte)(0u));
                c.V0 = mem.ReadU16(c.S0 + 128u);
                c.V1 = mem.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                unchecked
                {
                    long acc = (long)((int)c.V0) * (long)((int)c.V1);
                    c.LO = (uint)acc;
                    c.HI = (uint)(acc >>> 32);
                }
                c.A2 = c.A2 + 1;
                c.V0 = c.LO;
                c.V0 = ((int)c.A2 < (int)c.V0 ? 1u : 0u);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }
        // Walks the text bytes: 0 ends the text and 1 starts a new line. Any other byte goes to
        // BlitChar_cen along with the text pointer, the address of SP+40, the output position and
        // half of +128; BlitChar_cen returns the next text pointer in c.V0.
        c.S3 = 1u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 0u);
            if (c.V0 == 0)
            {
                c.A1 = 0u;
                break;
            }
            c.A1 = 0u;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40u;
            }
            else
            {
                c.A1 = c.SP + 40u;
                // A line break resets SP+40 and sets the output position to the buffer start plus
                // +128 * 8 bytes, which is 16 rows of +128 / 2 bytes. The new position is counted
                // from the buffer start, not from the current line.
                c.V0 = mem.ReadU16(c.S0 + 128u);
                c.A0 = c.A0 + 1u;
                mem.WriteU16(c.SP + 40u, (ushort)(0u));
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = mem.ReadU16(c.S0 + 128u);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149154512u;
            BlitChar_cen(c, m);
            c.A0 = c.V0;
        }
        // Loads the buffer with LoadTPage at y 384, width +128 and height +130. It then falls into
        // L5, which resets the counter at +134 and advances the step.
        c.A0 = c.S2;
        c.V0 = 384u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.A2 = 0u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149154560u;
        LoadTPage(c, m);
        goto L5;
    L4:
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        c.A1 = mem.ReadU32(c.At + 28652u);
        if (c.A1 == 0)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Node 0 sets its y fields +34 and +46 to its +10 plus the move, and its byte +18
                // loses 16 (copied to +6). Later nodes set +10 and +22 to their +34 minus the
                // move, and their byte +41 loses 16 (copied to +29).
                if (c.A2 == 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    unchecked
                    {
                        long acc = (long)((int)c.V0) * (long)((int)c.V1);
                        c.LO = (uint)acc;
                        c.HI = (uint)(acc >>> 32);
                    }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)(OpHelpers.ArithShiftR32((int)c.V0, (int)3));
                    c.V1 = mem.ReadU16(c.A1 + 10u);
                    c.A0 = mem.ReadU8(c.A1 + 18u);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16u;
                    mem.WriteU16(c.A1 + 46u, (ushort)(c.V1));
                    mem.WriteU16(c.A1 + 34u, (ushort)(c.V1));
                    mem.WriteU8(c.A1 + 18u, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 6u, (byte)(c.A0));
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    unchecked
                    {
                        long acc = (long)((int)c.V0) * (long)((int)c.V1);
                        c.LO = (uint)acc;
                        c.HI = (uint)(acc >>> 32);
                    }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)(OpHelpers.ArithShiftR32((int)c.V0, (int)3));
                    c.V1 = mem.ReadU16(c.A1 + 34u);
                    c.A0 = mem.ReadU8(c.A1 + 41u);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16u;
                    mem.WriteU16(c.A1 + 22u, (ushort)(c.V1));
                    mem.WriteU16(c.A1 + 10u, (ushort)(c.V1));
                    mem.WriteU8(c.A1 + 41u, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 29u, (byte)(c.A0));
                }
                c.A1 = mem.ReadU32(c.A1 + 0u);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // When the counter reaches 8, it is reset and the step advances. Before that, the method
        // simply returns.
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = 8u;
        if (c.V1 != c.V0)
        {
            goto L8;
        }
    L5:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 134u, (ushort)(0u));
        c.V0 = c.V0 + 1u;
    L6:
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L8;
    L7:
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 28702u, (ushort)(0u));
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = (c.V0 < c.V1 ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 2149154916u;
            DestroyEntity_cen(c, m);
        }
    L8:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80;
    }

    /// <summary>
    /// Tests offset pairs against the position of the entity in a global pointer and returns one
    /// bit per pair in c.V0. c.A0 points to pairs of 16-bit x and y offsets. If the low byte of
    /// c.A1 is nonzero, the x offset is added to that entity's x at +2; otherwise it is subtracted.
    /// The y offset is always added to its y at +6. Each point goes to the routine in a global word
    /// with SP+16 as its output word, and bit 0 of that word becomes the pair's result bit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_cen(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 76u, c.S1);
        c.S1 = 0u;
        mem.WriteU32(c.SP + 80u, c.S2);
        c.S2 = c.A1;
        c.V0 = 255u;
        mem.WriteU32(c.SP + 84u, c.RA);
        // The end test sits at L2, so a list whose first x is 0x00FF returns 0 without any call.
        goto L2;
    L0:
        Interrupts.Poll(c, m);
        if (c.V0 == 0)
        {
            c.S1 = c.S1 << 1;
        }
        else
        {
            c.S1 = c.S1 << 1;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V0 = mem.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.A0;
            goto L1;
        }
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V1 = mem.ReadU16(c.S0 + 0u);
        c.V0 = mem.ReadU16(c.V0 + 2u);
        c.S0 = c.S0 + 2u;
        c.V0 = c.V0 - c.V1;
    L1:
        c.A0 = c.V0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)(OpHelpers.ArithShiftR32((int)c.A0, (int)16));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.A2 = c.SP + 16u;
        c.A1 = mem.ReadU16(c.V0 + 6u);
        c.V0 = mem.ReadU16(c.S0 + 0u);
        c.A3 = 0u;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A1 = (uint)(OpHelpers.ArithShiftR32((int)c.A1, (int)16));
        c.RA = 2149155112u;
        Dispatcher.Call(c, m, c.V0);
        // The result shifts left once per pair. Three pairs answering 1, 0, 1 give binary 101,
        // which is 5, and only the last eight pairs survive the final & 0xFF.
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0)
        {
            c.S0 = c.S0 + 2u;
        }
        else
        {
            c.S0 = c.S0 + 2u;
            c.S1 = c.S1 | 1u;
        }
        c.V0 = 255u;
    L2:
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0u);
        c.A0 = mem.ReadU16(c.S0 + 0u);
        if (c.V1 != c.V0)
        {
            c.V0 = c.S2 & 0xFFu;
            goto L0;
        }
        c.V0 = c.S2 & 0xFFu;
        c.V0 = c.S1 & 0xFFu;
        c.RA = mem.ReadU32(c.SP + 84u);
        c.S2 = mem.ReadU32(c.SP + 80u);
        c.S1 = mem.ReadU32(c.SP + 76u);
        c.S0 = mem.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Runs one frame of an entity that follows the entity whose pointer is at +128. Step 0
    /// initialises it and stores the followed entity's +38 in +140, then runs step 1 at once. Step
    /// 1 copies the followed entity's position, spawns a new entity every sixth frame, and destroys
    /// itself when the followed entity's +38 changes. Other steps return at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_cen(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        if (c.V1 == 0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L1;
            }
            goto L0;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1088u;
        c.RA = 2149155256u;
        InitializeEntity_cen(c, m);
        c.V0 = mem.ReadU32(c.S0 + 128u);
        c.V0 = mem.ReadU16(c.V0 + 38u);
        mem.WriteU16(c.S0 + 140u, (ushort)(c.V0));
    L0:
        c.V0 = mem.ReadU8(c.S0 + 124u);
        c.V1 = c.V0 + 1u;
        c.V0 = (c.V0 < 5u ? 1u : 0u);
        if (c.V0 != 0)
        {
            mem.WriteU8(c.S0 + 124u, (byte)(c.V1));
        }
        else
        {
            mem.WriteU8(c.S0 + 124u, (byte)(c.V1));
            // Asks AllocEntity_cen for an entity between the fixed start address and 6016 bytes
            // past it. A zero result skips the setup, but the count is still reset.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149155316u;
            AllocEntity_cen(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 2u;
            }
            else
            {
                // The new entity is created from this one with 2 as the first argument. It then
                // gets 2 at +38, a fixed address at +40, and a copy of +48.
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149155340u;
                CreateEntityFromEntity_cen(c, m);
                c.V0 = 2u;
                mem.WriteU16(c.S1 + 38u, (ushort)(c.V0));
                c.V0 = 2149122048u;
                c.V0 = c.V0 + 25848u;
                mem.WriteU32(c.S1 + 40u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48u);
                mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
            }
            mem.WriteU8(c.S0 + 124u, (byte)(0u));
        }
        // The position is copied before the check, so even on its last frame this entity matches
        // the followed entity's position.
        c.V0 = mem.ReadU32(c.S0 + 128u);
        c.V1 = mem.ReadU32(c.S0 + 128u);
        c.V0 = mem.ReadU16(c.V0 + 2u);
        mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.V1 + 6u);
        c.V1 = mem.ReadU32(c.S0 + 128u);
        mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.V1 + 38u);
        c.V0 = mem.ReadU16(c.S0 + 140u);
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149155436u;
            DestroyEntity_cen(c, m);
        }
    L1:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32;
    }
}
