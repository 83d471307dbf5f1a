/*
 * Four entity routines run against an emulated CPU context and memory. Registers live on the
 * CpuContext, and fields are reached as byte offsets from an entity address passed in A0. Each
 * method builds its own stack frame at SP and restores RA and any S registers it used before
 * returning. Two of them step a state halfword at +44 through setup and per-frame stages, and one
 * walks a list of coordinate pairs to build a bit mask of test results. The last ties a spawned
 * entity's position and life to the entity whose address it holds. Calls pass arguments in A0–A3
 * and in stack slots from SP+16, return results in V0, and reach function pointers through
 * Dispatcher.Call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        /// <summary>
        /// Checks one bit in a shared bit array, indexed by a value derived from +48. If that bit
        /// is already set, the entity is destroyed at once. Otherwise state zero picks a handler
        /// address and stores it at +184. States 1–4 set the bit once the byte at +72 turns
        /// nonzero, then move the state to 5. Every path that does not destroy the entity ends by
        /// calling the handler at +184 with the entity in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_no1(CpuContext c, IMemory m)
        {
            PSMemory mem = ((PSMemory)(m));
            // 24-byte frame with RA saved at SP+16, because the calls below overwrite RA.
            c.SP = c.SP - 24u;
            // A2 holds the entity for the whole method, since A0 is reused as scratch.
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V0 = mem.ReadU16(c.A2 + 44u);
            if (c.V0 == 0u)
            {
                // The bit index is the +48 value plus 16, kept at +180 so later states find the
                // same bit. For example, +48 = 5 gives index 21.
                c.V0 = mem.ReadU16(c.A2 + 48u);
                c.A0 = c.V0 + 16u;
                c.V0 = c.A0;
                mem.WriteU16(c.A2 + 180u, (ushort)(c.V0));
                // Byte offset is index >> 3 and bit number is index & 7. Index 21 reads byte 2 of
                // the array and tests bit 5.
                c.V0 = c.V0 & 65535u;
                c.V0 = c.V0 >> 3;
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU8(c.At - 16660u);
                c.V1 = c.A0 & 7u;
                c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
                c.V0 = c.V0 & 1u;
                // Back to the +48 value, which now indexes a halfword table.
                c.A0 = c.A0 - 16u;
                if (c.V0 != 0u)
                {
                    // A set bit removes the entity and skips the handler call entirely.
                    c.A0 = c.A2;
                    c.RA = 2149349716u;
                    SoTN_no1.DestroyEntity_no1(c, m);
                    c.RA = mem.ReadU32(c.SP + 16u);
                    c.SP = c.SP + 24u;
                    return;
                }
                // Table entry is at value*2 + 6700 from a fixed base, so a value of 5 reads 10
                // bytes further in than value 0.
                c.V0 = c.A0 & 65535u;
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU16(c.At + 6700u);
                // Values below 128 pick the first handler and are kept as they are. Values of 128
                // and up pick the second handler and drop 128, so 130 becomes 2.
                if (c.A0 < 128u)
                {
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 + 23416u;
                    mem.WriteU32(c.A2 + 184u, c.V0);
                }
                else
                {
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 + 25996u;
                    mem.WriteU32(c.A2 + 184u, c.V0);
                    c.A0 = c.A0 - 128u;
                }
                // The result goes back to +48 with bit 15 set, so 2 becomes 32770. This replaces
                // the value the bit index was built from, which is why the index was saved at +180
                // first.
                c.V0 = 32768u;
                c.V0 = c.A0 + c.V0;
                mem.WriteU16(c.A2 + 48u, (ushort)(c.V0));
            }
            else
            {
                // States 1–4 wait here; 5 and up go straight to the handler call.
                c.V0 = c.V0 < 5u ? 1u : 0u;
                c.A0 = mem.ReadU16(c.A2 + 180u);
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU8(c.A2 + 72u);
                    c.A1 = c.A0 >> 3;
                    // The bit is set and the state moved to 5 only once the byte at +72 is
                    // nonzero. After that, a pass through state zero with the same index finds the
                    // bit set.
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.A0 & 7u;
                        c.V0 = 1u;
                        c.At = 2147745792u;
                        c.At = c.At + c.A1;
                        c.V1 = mem.ReadU8(c.At - 16660u);
                        // Read-modify-write: ORs 1 << (index & 7) into byte index >> 3, the same
                        // byte and bit tested in state zero.
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.V0 = 5u;
                        c.At = 2147745792u;
                        c.At = c.At + c.A1;
                        mem.WriteU8(c.At - 16660u, (byte)(c.V1));
                        mem.WriteU16(c.A2 + 44u, (ushort)(c.V0));
                    }
                }
            }
            // The handler takes the entity in A0. RA and SP are restored after the dispatched call
            // returns.
            c.V0 = mem.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 2149349900u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Runs the MessageBox text hook first. When PreHook.Run returns false, the body below is
        /// skipped for this call; otherwise the state machine runs as usual.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_no1(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.TextPatches.MessageBox, c, m)) return;
            EntityMessageBox_no1_Impl(c, m);
        }

        /// <summary>
        /// State machine keyed on the halfword at +44. Values 0–4 select a word from a five-entry
        /// table at a fixed base+18792, and each word is matched against the known case values; 5
        /// and above do nothing. Fields used: +48 is a frame limit for the last stage, +52 holds
        /// flags, +100 a record index, and +124 a text byte pointer. +128 and +130 are two sizes
        /// read from the text, +134 is a frame counter, and +2/+6 is the point the box is placed
        /// around.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_no1_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = ((PSMemory)(m));
            long prod;
            // 80-byte frame. S0–S3 and RA are saved at SP+56..72, SP+16..24 carry stacked call
            // arguments, SP+32..38 hold a rectangle, and SP+40 holds a halfword shared with
            // BlitChar.
            c.SP = c.SP - 80u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 72u, c.RA);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            // The index is scaled by 4 for the word table; it is computed before the range check
            // but used only inside it.
            c.V0 = c.V1 << 2;
            if (c.V1 < 5u)
            {
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 18792u);
                uint switchVal = c.V0;
                switch (switchVal)
                {
                    case 2149349988u:
                        // Setup: the entity is initialized from a fixed table, bit 16 of the flags
                        // at +52 is set and bit 27 toggled, and a zero +48 is given a default of
                        // 96.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2372u;
                        c.RA = 2149350004u;
                        SoTN_no1.InitializeEntity_no1(c, m);
                        c.V1 = 65536u;
                        c.V0 = mem.ReadU32(c.S0 + 52u);
                        c.A0 = mem.ReadU16(c.S0 + 48u);
                        c.V0 = c.V0 | c.V1;
                        c.V1 = 134217728u;
                        c.V0 = c.V0 ^ c.V1;
                        mem.WriteU32(c.S0 + 52u, c.V0);
                        if (c.A0 == 0u)
                        {
                            c.V0 = 96u;
                            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                        }
                        // Calls a function pointer read from a fixed address with A0 = 4 and A1 =
                        // 3. Its V0 is sign-extended from 16 bits and used as a record index.
                        c.A0 = 4u;
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14408u);
                        c.A1 = 3u;
                        c.RA = 2149350068u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.A0 << 1;
                        // A result of -1 puts the state back to 0, so the whole setup,
                        // InitializeEntity included, is retried on the next call.
                        if (c.A0 == 4294967295u)
                        {
                            mem.WriteU16(c.S0 + 44u, 0);
                            break;
                        }
                        // Shift-and-add multiply: 2a, 3a, 12a, 13a, then 52a. Records are
                        // therefore 52 bytes apart, and index 2 lands 104 bytes past base+28652.
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.S0 + 52u);
                        c.V1 = 8388608u;
                        // The index is kept at +100 so later states can rebuild the same record
                        // address; bit 23 of +52 is set alongside it.
                        mem.WriteU32(c.S0 + 100u, c.A0);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S0 + 52u, c.V0);
                        // Walks the chain starting at the record itself, following the word at
                        // offset 0 of each node until it is zero, and sets each node's +50
                        // halfword to 8.
                        if (c.A1 != 0u)
                        {
                            c.V0 = 8u;
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                                c.A1 = mem.ReadU32(c.A1);
                            } while (c.A1 != 0u);
                        }
                        // The text at +124 begins with two size bytes: the first goes to +128 and
                        // the second to +130. The pointer is then moved past both.
                        c.A0 = mem.ReadU32(c.S0 + 124u);
                        c.V0 = mem.ReadU8(c.A0);
                        mem.WriteU16(c.S0 + 128u, (ushort)(c.V0));
                        c.V0 = mem.ReadU32(c.S0 + 124u);
                        c.V1 = mem.ReadU8(c.A0 + 1u);
                        c.V0 = c.V0 + 2u;
                        mem.WriteU32(c.S0 + 124u, c.V0);
                        mem.WriteU16(c.S0 + 130u, (ushort)(c.V1));
                        break;
                    case 2149350216u:
                        // Builds a rectangle at SP+32 as four halfwords (0, 384, 64 and the +130
                        // size) and passes it to ClearImage with A1–A3 all zero.
                        c.A0 = c.SP + 32u;
                        c.A1 = 0u;
                        c.A2 = 0u;
                        c.V0 = 384u;
                        mem.WriteU16(c.SP + 34u, (ushort)(c.V0));
                        c.V0 = 64u;
                        mem.WriteU16(c.SP + 32u, 0);
                        mem.WriteU16(c.SP + 36u, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.A3 = 0u;
                        mem.WriteU16(c.SP + 38u, (ushort)(c.V0));
                        c.RA = 2149350264u;
                        SoTN_main.ClearImage(c, m);
                        // Same 52-byte record address as in setup, rebuilt from +100.
                        c.V1 = mem.ReadU32(c.S0 + 100u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A1 = c.V0 + c.V1;
                        c.A2 = 0u;
                        if (c.A1 != 0u)
                        {
                            // A0 = 128 is the byte value written into several node fields below;
                            // A2 counts nodes from 0.
                            c.A0 = 128u;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = 3u;
                                // First node: fixed values go to +7, +14, +26, +38 and +50, and
                                // the low bytes of the two sizes go to +24 and +25. Its +8/+10
                                // point sits half a size left of and above the anchor; for
                                // example, anchor x 128 with a +128 size of 64 gives 96.
                                if (c.A2 == 0u)
                                {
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
                                    mem.WriteU8(c.A1 + 12u, 0);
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
                                }
                                else
                                {
                                    // Later nodes get byte 3 at +7 and have twelve bytes zeroed. x
                                    // fields +8 and +32 become anchor minus half size minus 4, and
                                    // +20 and +44 become anchor plus half size plus 4. With anchor
                                    // 128 and size 64, that is 92 and 164.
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
                                    mem.WriteU8(c.A1 + 40u, 0);
                                    mem.WriteU8(c.A1 + 28u, 0);
                                    mem.WriteU8(c.A1 + 16u, 0);
                                    mem.WriteU8(c.A1 + 4u, 0);
                                    mem.WriteU8(c.A1 + 41u, 0);
                                    mem.WriteU8(c.A1 + 29u, 0);
                                    mem.WriteU8(c.A1 + 17u, 0);
                                    mem.WriteU8(c.A1 + 5u, 0);
                                    mem.WriteU8(c.A1 + 42u, 0);
                                    mem.WriteU8(c.A1 + 30u, 0);
                                    mem.WriteU8(c.A1 + 18u, 0);
                                    mem.WriteU8(c.A1 + 6u, 0);
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 + 4u;
                                    mem.WriteU16(c.A1 + 44u, (ushort)(c.V0));
                                    mem.WriteU16(c.A1 + 20u, (ushort)(c.V0));
                                    c.V0 = 1u;
                                    // Node 1 takes anchor y minus half of +130 minus 4 and sets
                                    // bytes 6, 18, 30 and 42 to 128. Every other node takes anchor
                                    // y plus half plus 4 and sets bytes 5, 17, 29 and 41. With
                                    // anchor y 112 and +130 = 16, that gives 100 and 124.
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
                                    // All four y fields of the node get one value here; the next
                                    // state moves them apart.
                                    mem.WriteU16(c.A1 + 46u, (ushort)(c.V0));
                                    mem.WriteU16(c.A1 + 34u, (ushort)(c.V0));
                                    mem.WriteU16(c.A1 + 22u, (ushort)(c.V0));
                                    mem.WriteU16(c.A1 + 10u, (ushort)(c.V0));
                                    c.V0 = 508u;
                                    mem.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                                    c.V0 = 17u;
                                    mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                                }
                                c.A1 = mem.ReadU32(c.A1);
                                if (c.A1 == 0u)
                                {
                                    break;
                                }
                                c.A2 = c.A2 + 1u;
                            }
                            c.A2 = c.A2 + 1u;
                        }
                        // Advances to the next state.
                        c.V0 = mem.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                        break;
                    case 2149350692u:
                        // The buffer size is (+128 / 2) * +130 bytes, as a signed product; 64 and
                        // 16 give 512 bytes cleared from base-4124. The loop recomputes the
                        // product from the fields on each pass.
                        c.V0 = mem.ReadU16(c.S0 + 128u);
                        c.V1 = mem.ReadU16(c.S0 + 130u);
                        c.V0 = c.V0 >> 1;
                        prod = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)prod;
                        c.HI = (uint)(prod >> 32);
                        c.S2 = 2148007936u;
                        c.S2 = c.S2 - 4124u;
                        c.S1 = c.S2;
                        c.A0 = mem.ReadU32(c.S0 + 124u);
                        c.A2 = 0u;
                        c.V0 = c.LO;
                        // The halfword at SP+40 is shared with BlitChar; it is zeroed before
                        // drawing and again at each line break.
                        mem.WriteU16(c.SP + 40u, 0);
                        if ((int)c.V0 > 0)
                        {
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU8(c.S1, 0);
                                c.V0 = mem.ReadU16(c.S0 + 128u);
                                c.V1 = mem.ReadU16(c.S0 + 130u);
                                c.V0 = c.V0 >> 1;
                                prod = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)prod;
                                c.HI = (uint)(prod >> 32);
                                c.A2 = c.A2 + 1u;
                                c.V0 = c.LO;
                                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.S1 = c.S1 + 1u;
                            }
                            c.S1 = c.S2;
                        }
                        // Text loop over the pointer already advanced past the two size bytes.
                        // Byte 0 ends the loop. Byte 1 points S1 at buffer start plus +128 * 8
                        // (512 for size 64), the same offset each time. Any other byte goes to
                        // BlitChar with the cursor in A0, SP+40 in A1, the target in A2 and half
                        // of +128 in A3. BlitChar's V0 becomes the next cursor.
                        c.S3 = 1u;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.A0);
                            c.A1 = 0u;
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.A1 = c.SP + 40u;
                            if (c.V0 == c.S3)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 128u);
                                c.A0 = c.A0 + 1u;
                                mem.WriteU16(c.SP + 40u, 0);
                                c.V0 = c.V0 << 3;
                                c.S1 = c.S2 + c.V0;
                                continue;
                            }
                            c.A3 = mem.ReadU16(c.S0 + 128u);
                            c.A2 = c.S1;
                            c.A3 = c.A3 >> 1;
                            c.RA = 2149350852u;
                            SoTN_no1.BlitChar_no1(c, m);
                            c.A0 = c.V0;
                        }
                        // LoadTPage gets the buffer in A0, A1 left at 0 by the loop exit, and A2
                        // and A3 zero. The stack slots at SP+16, +20 and +24 carry 384, +128 and
                        // +130 as further arguments.
                        c.A0 = c.S2;
                        c.V0 = 384u;
                        mem.WriteU32(c.SP + 16u, c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 128u);
                        c.A2 = 0u;
                        mem.WriteU32(c.SP + 20u, c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.A3 = 0u;
                        mem.WriteU32(c.SP + 24u, c.V0);
                        c.RA = 2149350900u;
                        SoTN_main.LoadTPage(c, m);
                        // The frame counter at +134 is reset for the next state, and the state
                        // advances.
                        c.V0 = mem.ReadU16(c.S0 + 44u);
                        mem.WriteU16(c.S0 + 134u, 0);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                        break;
                    case 2149350908u:
                        // The counter at +134 is bumped first, so the first frame of this state
                        // uses 1.
                        c.V0 = mem.ReadU16(c.S0 + 134u);
                        c.V1 = mem.ReadU32(c.S0 + 100u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        // Unlike the earlier states, this reads the word stored at the record. The
                        // walk therefore starts at the node the earlier walks reached second.
                        c.At = 2148007936u;
                        c.At = c.At + c.V0;
                        c.A1 = mem.ReadU32(c.At + 28652u);
                        c.A2 = 0u;
                        if (c.A1 != 0u)
                        {
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // The offset is (+130 + 8) * counter / 8, with +7 added before the
                                // shift so negative products round toward zero. With +130 = 16, it
                                // is 3 on frame 1 and 24 on frame 8. The first node walked sets
                                // its +34/+46 y to +10 plus the offset; later nodes set +10/+22 to
                                // +34 minus it.
                                if (c.A2 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 130u);
                                    c.V1 = mem.ReadU16(c.S0 + 134u);
                                    c.V0 = c.V0 + 8u;
                                    prod = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)prod;
                                    c.HI = (uint)(prod >> 32);
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0)
                                    {
                                        c.V0 = c.V0 + 7u;
                                    }
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    c.V1 = mem.ReadU16(c.A1 + 10u);
                                    c.A0 = mem.ReadU8(c.A1 + 18u);
                                    c.V1 = c.V1 + c.V0;
                                    // The byte at +18 drops by 16 per frame and is copied to +6;
                                    // starting from 128, it reaches 0 after eight frames.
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
                                    prod = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)prod;
                                    c.HI = (uint)(prod >> 32);
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0)
                                    {
                                        c.V0 = c.V0 + 7u;
                                    }
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    c.V1 = mem.ReadU16(c.A1 + 34u);
                                    c.A0 = mem.ReadU8(c.A1 + 41u);
                                    c.V1 = c.V1 - c.V0;
                                    // Same fade for the byte at +41, copied to +29.
                                    c.A0 = c.A0 - 16u;
                                    mem.WriteU16(c.A1 + 22u, (ushort)(c.V1));
                                    mem.WriteU16(c.A1 + 10u, (ushort)(c.V1));
                                    mem.WriteU8(c.A1 + 41u, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 29u, (byte)(c.A0));
                                }
                                c.A1 = mem.ReadU32(c.A1);
                                if (c.A1 == 0u)
                                {
                                    break;
                                }
                                c.A2 = c.A2 + 1u;
                            }
                            c.A2 = c.A2 + 1u;
                        }
                        // After eight frames the counter is cleared and the state moves on.
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 = 8u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 44u);
                            mem.WriteU16(c.S0 + 134u, 0);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                        }
                        break;
                    case 2149351168u:
                        // Clears the +50 halfword of the record node itself, since 28702 is 50
                        // past 28652.
                        c.V1 = mem.ReadU32(c.S0 + 100u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 2148007936u;
                        c.At = c.At + c.V0;
                        mem.WriteU16(c.At + 28702u, 0);
                        // Counts frames in +134 and destroys the entity once the count passes +48.
                        // With the default 96, that happens on the 97th frame of this state.
                        c.V0 = mem.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 = mem.ReadU16(c.S0 + 48u);
                        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149351256u;
                            SoTN_no1.DestroyEntity_no1(c, m);
                        }
                        break;
                    // Any other table entry is handed to the dispatcher as a call, and the method
                    // returns straight after.
                    default:
                        /* unknown indirect jump */
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Restores the saved registers and frame; this is also reached when the state is 5 or
            // more.
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
        /// <summary>
        /// Tests a list of coordinate offsets against a checker reached through a function pointer
        /// and returns the results as a bit mask in V0. A0 points to signed halfword pairs (dx, dy)
        /// ended by a halfword equal to 255. A1's low byte chooses whether dx is added to or
        /// subtracted from the x at +2 of the structure whose address sits at a fixed location; dy
        /// is always added to its +6. Each result's bit 0 is shifted in from the right, so the
        /// first pair ends in the highest used bit and only the last eight survive the final &amp;
        /// 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_no1(CpuContext c, IMemory m)
        {
            PSMemory mem = ((PSMemory)(m));
            // 88-byte frame; SP+16 is the output word the checker fills.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 76u, c.S1);
            c.S1 = 0u;
            mem.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            mem.WriteU32(c.SP + 84u, c.RA);
            while (true)
            {
                // The terminator test uses the sign-extended value, so only 255 ends the list; a
                // stored -1 is handled as a normal offset.
                c.V1 = (uint)(short)mem.ReadU16(c.S0);
                c.A0 = mem.ReadU16(c.S0);
                if (c.V1 == c.V0)
                {
                    break;
                }
                c.V0 = c.S2 & 255u;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Shifts before testing so each pair's result lands in bit 0. For example, results
                // 1, 0, 1 give 5.
                c.S1 = c.S1 << 1;
                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 - 15432u);
                    c.V0 = mem.ReadU16(c.V0 + 2u);
                    c.S0 = c.S0 + 2u;
                    // x = base x + dx here; the other branch rereads dx and gives base x - dx.
                    c.V0 = c.V0 + c.A0;
                }
                else
                {
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 - 15432u);
                    c.V1 = mem.ReadU16(c.S0);
                    c.V0 = mem.ReadU16(c.V0 + 2u);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 - c.V1;
                }
                // Both coordinates are truncated to signed 16 bits before the call, in A0 and A1.
                // A2 points at the result word and A3 is 0.
                c.A0 = c.V0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                c.A2 = c.SP + 16u;
                c.A1 = mem.ReadU16(c.V0 + 6u);
                c.V0 = mem.ReadU16(c.S0);
                c.A3 = 0u;
                c.A1 = c.A1 + c.V0;
                c.A1 = c.A1 << 16;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14404u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149351452u;
                // The checker address is read from a fixed location on every pass.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                c.S0 = c.S0 + 2u;
                if (c.V0 != 0u)
                {
                    c.S1 = c.S1 | 1u;
                }
                // V0 is reset to 255 for the next terminator compare, since the call reused it.
                c.V0 = 255u;
            }
            // Returned mask; an empty list returns 0.
            c.V0 = c.S1 & 255u;
            c.RA = mem.ReadU32(c.SP + 84u);
            c.S2 = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
        }
        /// <summary>
        /// Entity tied to another entity whose address is at +128; states 0 and 1 run and others do
        /// nothing. State 0 initializes from a fixed table and saves the other entity's +38
        /// halfword at +140. On each call, a byte counter at +124 tries a spawn every sixth call,
        /// and +2 and +6 are copied from the other entity. This entity is destroyed once the other
        /// entity's +38 no longer matches the saved value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_no1(CpuContext c, IMemory m)
        {
            PSMemory mem = ((PSMemory)(m));
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            // V0 = 1 is only the comparison value for state 1.
            c.V0 = 1u;
            if (c.V1 == 0u || c.V1 == c.V0)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2456u;
                    c.RA = 2149351596u;
                    SoTN_no1.InitializeEntity_no1(c, m);
                    // The saved +38 value is compared on every later call.
                    c.V0 = mem.ReadU32(c.S0 + 128u);
                    c.V0 = mem.ReadU16(c.V0 + 38u);
                    mem.WriteU16(c.S0 + 140u, (ushort)(c.V0));
                }
                // The counter stores old+1. When the old value is 5 or more, a spawn is tried and
                // the counter reset, so values 0..5 give one attempt per six calls.
                c.V0 = mem.ReadU8(c.S0 + 124u);
                c.V1 = c.V0 + 1u;
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
                mem.WriteU8(c.S0 + 124u, (byte)(c.V1));
                if (c.V0 == 0u)
                {
                    // AllocEntity gets two addresses 6016 bytes apart and returns an address or 0
                    // in V0; 0 skips the spawn.
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149351656u;
                    SoTN_no1.AllocEntity_no1(c, m);
                    c.S1 = c.V0;
                    // A0 = 2 is an argument to CreateEntityFromEntity, along with this entity in
                    // A1 and the new one in A2.
                    c.A0 = 2u;
                    if (c.S1 != 0u)
                    {
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 2149351680u;
                        SoTN_no1.CreateEntityFromEntity_no1(c, m);
                        // The new entity gets +38 = 2, a fixed handler address at +40, and this
                        // entity's +48.
                        c.V0 = 2u;
                        mem.WriteU16(c.S1 + 38u, (ushort)(c.V0));
                        c.V0 = 2149318656u;
                        c.V0 = c.V0 + 25580u;
                        mem.WriteU32(c.S1 + 40u, c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 48u);
                        mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                    }
                    // The counter is reset whether or not the spawn succeeded.
                    mem.WriteU8(c.S0 + 124u, (byte)0);
                }
                // Position follows the other entity on every call in states 0 and 1.
                c.V0 = mem.ReadU32(c.S0 + 128u);
                c.V1 = mem.ReadU32(c.S0 + 128u);
                c.V0 = mem.ReadU16(c.V0 + 2u);
                mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.V1 + 6u);
                c.V1 = mem.ReadU32(c.S0 + 128u);
                mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.V1 + 38u);
                c.V0 = mem.ReadU16(c.S0 + 140u);
                // A changed +38 on the other entity removes this one; the value it is compared
                // with was saved in state 0.
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149351776u;
                    SoTN_no1.DestroyEntity_no1(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
