/*
 * Runs one update of an entity record through a step-driven state machine. The halfword at 0x2C
 * selects a jump-table word, and that word's address picks a local block. One group of blocks
 * keeps the record in S0 with a 0x28-byte frame: it moves the record along an angle, copies
 * position from a linked record, or follows a fixed reference position. A second group works on
 * the record in S4 with a 64-byte frame. It spawns ten follower records laid out 188 bytes apart
 * after it, and while its flag bit 256 is clear, each call places them around the line toward the
 * reference position.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static unsafe partial class SoTN_rdai
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C0528(CpuContext c, IMemory m)
        {
            // Every entity field below is read and written through this typed view at byte offsets
            // from the record base; callees still receive the untyped m.
            PSMemory _m = (PSMemory)m;
            // Prologue: reserves 0x28 bytes and saves S0–S3 and RA at 0x10–0x20 so block_9 can
            // restore them. S0 then holds the record pointer passed in A0 for the whole S0 block
            // group.
            c.SP -= 0x28;
            _m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            _m.WriteU32(c.SP + 0x20, c.RA);
            _m.WriteU32(c.SP + 0x1C, c.S3);
            _m.WriteU32(c.SP + 0x18, c.S2);
            _m.WriteU32(c.SP + 0x14, c.S1);
            // Only step values 0 to 4 index the jump table. Any larger step leaves the record
            // untouched and goes straight to the epilogue.
            c.V1 = _m.ReadU16(c.S0 + 0x2C);
            c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Fetches the step's target address from a word table at a fixed base plus 4584,
                // four bytes per step; step 3 reads the word at base + 4584 + 12.
                c.At = 2149253120U;
                c.At = c.At + c.V0;
                c.V0 = _m.ReadU32(c.At + 4584U);
                uint node_1C05474 = c.V0;
                // The nested comparisons are a binary search over the known target addresses. Each
                // match jumps to its local block, so the table contents, not the order here,
                // decide which block runs for which step.
                if (node_1C05474 <= 2149321936U)
                {
                    if (node_1C05474 <= 2149320480U)
                    {
                        if (node_1C05474 == 2149320048U) goto block_1;
                        if (node_1C05474 == 2149320168U) goto block_3;
                        if (node_1C05474 == 2149320480U) goto block_5;
                    }
                    else
                    {
                        if (node_1C05474 == 2149320684U) goto block_6;
                        if (node_1C05474 == 2149320760U) goto block_8;
                        if (node_1C05474 == 2149321936U) goto block_10;
                    }
                }
                else if (node_1C05474 <= 2149322348U)
                {
                    if (node_1C05474 == 2149322284U) goto block_11;
                    if (node_1C05474 == 2149322320U) goto block_12;
                    if (node_1C05474 == 2149322348U) goto block_13;
                }
                else
                {
                    if (node_1C05474 == 2149323256U) goto block_22;
                    if (node_1C05474 == 2149323576U) goto block_25;
                    if (node_1C05474 == 2149323928U) goto block_30;
                }
                // A target not matched above is run as a separate routine through the dispatcher,
                // and this method returns right after it.
                Dispatcher.Call(c, m, c.V0);
                return;

            block_1:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2180U;
                c.RA = 2149320064U;
                RDAI_InitializeEntity(c, m);
                c.V0 = 22U;
                _m.WriteU16(c.S0 + 86U, (ushort)c.V0);
                c.V0 = _m.ReadU8(c.S0 + 25U);
                c.V1 = _m.ReadU16(c.S0 + 48U);
                _m.WriteU16(c.S0 + 60U, (ushort)(0));
                c.V0 = c.V0 | 4U;
                if (c.V1 == 0)
                {
                    _m.WriteU8(c.S0 + 25U, (byte)c.V0);
                }
                else
                {
                    _m.WriteU8(c.S0 + 25U, (byte)c.V0);
                    c.A1 = 3223322624U;
                    c.A1 = c.A1 | 8192U;
                    // With a nonzero parameter p in the halfword at 48, the halfword at 86 becomes
                    // 22 + p and a fixed mask is ORed into the flag word at 52. For example, p = 2
                    // leaves 24 at 86.
                    c.V1 = _m.ReadU16(c.S0 + 86U);
                    c.A0 = _m.ReadU16(c.S0 + 48U);
                    c.V0 = _m.ReadU32(c.S0 + 52U);
                    c.V1 = c.V1 + c.A0;
                    _m.WriteU16(c.S0 + 86U, (ushort)c.V1);
                    c.V1 = _m.ReadU16(c.S0 + 48U);
                    c.V0 = c.V0 | c.A1;
                    _m.WriteU32(c.S0 + 52U, c.V0);
                    c.V0 = 1U;
                    // The word at 8 gets +32768 when p is 1 and -32768 (0xFFFF8000) for any other
                    // nonzero p, so the parameter picks the sign of that velocity word.
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 4294934528U;
                    }
                    else
                    {
                        c.V0 = 4294934528U;
                        c.V0 = 32768U;
                    }
                    _m.WriteU32(c.S0 + 8U, c.V0);
                    // Sets the step directly to 4 rather than incrementing it, then leaves through
                    // the epilogue.
                    c.V0 = 4U;
                    _m.WriteU16(c.S0 + 44U, (ushort)c.V0);
                    goto block_9;
                }
            block_3:
                c.S2 = _m.ReadU32(c.S0 + 156U);
                c.V0 = _m.ReadU16(c.S2 + 2U);
                _m.WriteU16(c.S0 + 2U, (ushort)c.V0);
                c.V0 = _m.ReadU16(c.S2 + 6U);
                _m.WriteU16(c.S0 + 6U, (ushort)c.V0);
                c.A0 = _m.ReadU16(c.S2 + 30U);
                _m.WriteU16(c.S0 + 30U, (ushort)c.A0);
                // Chooses a radius from the linked record's signed halfword at 86: 24 by default,
                // 14 when it is 26, and 8 when it is 27.
                c.V1 = (uint)(short)_m.ReadU16(c.S2 + 86U);
                c.V0 = 26U;
                if (c.V1 != c.V0)
                {
                    c.S1 = 24U;
                }
                else
                {
                    c.S1 = 24U;
                    c.S1 = 14U;
                }
                c.V0 = 27U;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.A0 << 16;
                }
                else
                {
                    c.V0 = c.A0 << 16;
                    c.S1 = 8U;
                }
                // S3 keeps the copied angle sign-extended from 16 bits. It is reloaded into A0
                // before each trig call because A0 is the input register for those calls.
                c.S3 = ((uint)((int)c.V0 >> 16));
                c.A0 = c.S3;
                c.RA = 2149320260U;
                SoTN_main.rcos(c, m);
                // Offsets the halfword at 2 by radius × cosine shifted right 12 bits. With radius
                // 24 and a cosine of 4096, 24 × 4096 >> 12 adds 24.
                long node_1C0552C = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)node_1C0552C; c.HI = (uint)(node_1C0552C >> 32);
                c.A0 = c.S3;
                c.V1 = _m.ReadU16(c.S0 + 2U);
                c.V0 = c.LO;
                c.V0 = ((uint)((int)c.V0 >> 12));
                c.V1 = c.V1 + c.V0;
                _m.WriteU16(c.S0 + 2U, (ushort)c.V1);
                c.RA = 2149320292U;
                SoTN_main.rsin(c, m);
                // Applies the same scaling to the halfword at 6 using the sine. The record thus
                // sits on a circle of the chosen radius around the linked record, at the copied
                // angle.
                long node_1C0554C = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)node_1C0554C; c.HI = (uint)(node_1C0554C >> 32);
                c.V1 = _m.ReadU16(c.S0 + 6U);
                c.V0 = c.LO;
                c.V0 = ((uint)((int)c.V0 >> 12));
                c.V1 = c.V1 + c.V0;
                _m.WriteU16(c.S0 + 6U, (ushort)c.V1);
                // Unless the linked record's halfword at 38 is 29, this record is destroyed. When
                // it is 29 but the linked byte at 133 is not 2, the method just returns and the
                // follow repeats next call.
                c.V1 = _m.ReadU16(c.S2 + 38U);
                c.V0 = 29U;
                if (c.V1 != c.V0)
                {
                    c.V0 = 2U;
                    goto block_4;
                }
                c.V0 = 2U;
                c.V1 = _m.ReadU8(c.S2 + 133U);
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S3;
                    goto block_9;
                }
                c.A0 = c.S3;
                // Launch case: sets the top bit of the flag word at 52, then derives velocity
                // words from the held angle.
                c.V0 = _m.ReadU32(c.S0 + 52U);
                c.V1 = 2147483648U;
                c.V0 = c.V0 | c.V1;
                _m.WriteU32(c.S0 + 52U, c.V0);
                c.RA = 2149320368U;
                SoTN_main.rcos(c, m);
                c.A0 = c.S3;
                // Computes 5 × cos, keeps its low 16 bits as a signed value, and multiplies by 16
                // via the shift pair. With cos 4096 this stores 20480 × 16 = 327680 in the word at
                // 8.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 16;
                c.V1 = ((uint)((int)c.V1 >> 12));
                _m.WriteU32(c.S0 + 8U, c.V1);
                c.RA = 2149320396U;
                SoTN_main.rsin(c, m);
                c.A0 = c.S3;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 16;
                c.V1 = ((uint)((int)c.V1 >> 12));
                // The word at 12 gets the same 5 × sin × 16 value, and the halfword at 60 is set
                // to 3.
                c.V0 = 3U;
                _m.WriteU32(c.S0 + 12U, c.V1);
                _m.WriteU16(c.S0 + 60U, (ushort)c.V0);
                c.RA = 2149320432U;
                SoTN_main.rcos(c, m);
                c.A0 = c.S3;
                // Uses a logical shift by 9, so a cosine of 4096 stores 8 in the halfword at 16; a
                // negative cosine is shifted as an unsigned value before the 16-bit store.
                c.V0 = c.V0 >> 9;
                _m.WriteU16(c.S0 + 16U, (ushort)c.V0);
                c.RA = 2149320448U;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 >> 9;
                _m.WriteU16(c.S0 + 18U, (ushort)c.V0);
                // Sets bytes 70 and 71 to 4 and moves the step to 2.
                c.V0 = 4U;
                _m.WriteU8(c.S0 + 71U, (byte)c.V0);
                _m.WriteU8(c.S0 + 70U, (byte)c.V0);
                c.V0 = 2U;
                _m.WriteU16(c.S0 + 44U, (ushort)c.V0);
                goto block_9;
            block_5:
                c.RA = 2149320488U;
                // Calls a fixed routine through the dispatcher before any checks; the same call
                // opens several later blocks.
                Dispatcher.Call(c, m, 2149285368U);
                c.V0 = _m.ReadU32(c.S0 + 52U);
                // When bit 256 of the flag word at 52 is set, the block spawns two records and
                // then destroys this one.
                c.V0 = c.V0 & 256U;
                if (c.V0 == 0)
                {
                    c.S1 = 0U;
                }
                else
                {
                    c.S1 = 0U;
                    // Loop runs for S1 = 0 and 1. Each pass asks RDAI_AllocEntity for a free
                    // record in a range that starts at a fixed base and ends 6016 bytes later; a
                    // zero result skips that pass without retrying.
                    c.S3 = 2148007936U;
                    c.S3 = c.S3 - 10152U;
                    c.A0 = c.S3;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = c.S3 + 6016U;
                        c.RA = 2149320528U;
                        RDAI_AllocEntity(c, m);
                        c.S2 = c.V0;
                        if (c.S2 == 0)
                        {
                            c.A0 = 32U;
                        }
                        else
                        {
                            c.A0 = 32U;
                            c.A1 = c.S0;
                            c.A2 = c.S2;
                            c.RA = 2149320552U;
                            // Initialises the new record as kind 32 from this one. Its parameter
                            // halfword at 48 becomes 1 or 2, and it receives this record's angle
                            // at 30.
                            RDAI_CreateEntityFromEntity(c, m);
                            c.V0 = c.S1 + 1U;
                            _m.WriteU16(c.S2 + 48U, (ushort)c.V0);
                            c.V0 = _m.ReadU16(c.S0 + 30U);
                            _m.WriteU16(c.S2 + 30U, (ushort)c.V0);
                        }
                        c.S1 = c.S1 + 1U;
                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A0 = c.S3;
                    }
                    c.A0 = c.S3;
                    // After both attempts, whether or not they succeeded, this record is destroyed
                    // through block_4.
                    goto block_4;
                }
                // Without bit 256, bit 128 of byte 72 triggers a latch onto the reference
                // position; if that bit is clear, nothing more happens this call.
                c.V0 = _m.ReadU8(c.S0 + 72U);
                c.V0 = c.V0 & 128U;
                if (c.V0 == 0)
                {
                    goto block_9;
                }
                // Stores the offsets to the reference position in the halfwords at 148 and 150.
                // That position is read from halfwords 13274 and 13278 of a fixed global area. The
                // block also arms a countdown of 32 at 128, clears 60 and advances the step by
                // one.
                c.V0 = 2147942400U;
                c.V0 = _m.ReadU16(c.V0 + 13274U);
                c.A0 = _m.ReadU16(c.S0 + 44U);
                c.V1 = _m.ReadU16(c.S0 + 2U);
                c.A1 = _m.ReadU16(c.S0 + 6U);
                c.A0 = c.A0 + 1U;
                c.V0 = c.V0 - c.V1;
                _m.WriteU16(c.S0 + 148U, (ushort)(c.V0));
                c.V1 = 2147942400U;
                c.V1 = _m.ReadU16(c.V1 + 13278U);
                c.V0 = 32U;
                _m.WriteU16(c.S0 + 128U, (ushort)(c.V0));
                _m.WriteU16(c.S0 + 60U, (ushort)(0));
                _m.WriteU16(c.S0 + 44U, (ushort)(c.A0));
                c.V1 = c.V1 - c.A1;
                _m.WriteU16(c.S0 + 150U, (ushort)(c.V1));
                goto block_9;
            block_6:
                c.V0 = 2147942400U;
                c.V0 = _m.ReadU16(c.V0 + 13274U);
                c.V1 = _m.ReadU16(c.S0 + 148U);
                c.A0 = _m.ReadU16(c.S0 + 150U);
                c.V0 = c.V0 - c.V1;
                _m.WriteU16(c.S0 + 2U, (ushort)(c.V0));
                c.V0 = _m.ReadU16(c.S0 + 128U);
                c.V1 = 2147942400U;
                c.V1 = _m.ReadU16(c.V1 + 13278U);
                // Decrements the countdown at 128. The shift by 16 tests only the low 16 bits that
                // are stored. At zero the record is destroyed; otherwise the method returns.
                c.V0 = c.V0 - 1U;
                c.V1 = c.V1 - c.A0;
                _m.WriteU16(c.S0 + 128U, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    _m.WriteU16(c.S0 + 6U, (ushort)(c.V1));
                    goto block_9;
                }
                _m.WriteU16(c.S0 + 6U, (ushort)(c.V1));
            block_4:
                c.A0 = c.S0;
                c.RA = 2149320752U;
                DestroyEntity_rdai(c, m);
                goto block_9;
            block_8:
                c.RA = 2149320768U;
                Dispatcher.Call(c, m, 2149285368U);
                // Adds 8192 to the word at 12 on each call, so that velocity grows steadily. It
                // also turns the angle at 30 by +32 when the parameter at 48 is 1, or by -32
                // otherwise.
                c.V0 = _m.ReadU32(c.S0 + 12U);
                c.V1 = _m.ReadU16(c.S0 + 48U);
                c.V0 = c.V0 + 8192U;
                _m.WriteU32(c.S0 + 12U, c.V0);
                c.V0 = 1U;
                if (c.V1 == c.V0)
                {
                    c.V0 = _m.ReadU16(c.S0 + 30U);
                    c.V0 = c.V0 + 32U;
                }
                else
                {
                    c.V0 = _m.ReadU16(c.S0 + 30U);
                    c.V0 = c.V0 - 32U;
                }
                _m.WriteU16(c.S0 + 30U, (ushort)c.V0);
            }
        block_9:
            c.RA = _m.ReadU32(c.SP + 0x20);
            c.S3 = _m.ReadU32(c.SP + 0x1C);
            c.S2 = _m.ReadU32(c.SP + 0x18);
            c.S1 = _m.ReadU32(c.SP + 0x14);
            c.S0 = _m.ReadU32(c.SP + 0x10);
            c.SP += 0x28;
            return;
        block_10:
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2204U;
            c.RA = 2149321952U;
            RDAI_InitializeEntity(c, m);
            c.A0 = 1U;
            c.V0 = 1U;
            _m.WriteU16(c.S4 + 86U, (ushort)c.V0);
            c.V0 = 48U;
            _m.WriteU8(c.S4 + 24U, (byte)c.V0);
            c.V0 = 4U;
            _m.WriteU16(c.S4 + 16U, (ushort)(0));
            _m.WriteU16(c.S4 + 18U, (ushort)c.V0);
            c.V0 = 2147745792U;
            // Calls a routine whose address is read from a fixed word, with 1 in A0 and A1. Its
            // low 16 bits are treated as a signed index; -1 causes this record to be destroyed and
            // the method to return.
            c.V0 = _m.ReadU32(c.V0 - 14408U);
            c.A1 = 1U;
            c.RA = 2149322004U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = ((uint)((int)c.V0 >> 16));
            c.V0 = 4294967295U;
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 1;
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S4;
                c.RA = 2149322032U;
                DestroyEntity_rdai(c, m);
                goto block_198;
            }
            // Turns the index i into a 52-byte record address: ((i × 3) × 4 + i) × 4 = 52i, added
            // to a fixed base, so index 2 gives base + 104. The index is stored in the word at 100
            // and the address in the word at 124.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.A0 = c.V0 + c.V1;
            c.S1 = c.S4 + 188U;
            c.S0 = 0U;
            c.S2 = c.S4 + 236U;
            c.V0 = _m.ReadU32(c.S4 + 52U);
            c.V1 = 8388608U;
            _m.WriteU32(c.S4 + 100U, c.A1);
            _m.WriteU32(c.S4 + 124U, c.A0);
            c.V0 = c.V0 | c.V1;
            _m.WriteU32(c.S4 + 52U, c.V0);
            // Fills the indexed record: bytes 12 and 13 with 2, bytes 4 to 6 with 192, and
            // halfwords 38 and 50 with 192 and 10. Bit 0x800000 has just been ORed into this
            // record's flag word.
            c.V0 = 2U;
            _m.WriteU8(c.A0 + 13U, (byte)c.V0);
            _m.WriteU8(c.A0 + 12U, (byte)c.V0);
            c.V0 = 192U;
            _m.WriteU8(c.A0 + 6U, (byte)c.V0);
            _m.WriteU8(c.A0 + 5U, (byte)c.V0);
            _m.WriteU8(c.A0 + 4U, (byte)c.V0);
            c.V0 = 192U;
            _m.WriteU16(c.A0 + 38U, (ushort)c.V0);
            c.V0 = 10U;
            _m.WriteU16(c.A0 + 50U, (ushort)c.V0);
            // Creates kind-36 records in the six 188-byte slots that follow this record, passing
            // each slot in A1. Since S2 runs 48 bytes ahead of S1, each slot's halfword at 48
            // becomes index | tableByte << 8. The byte comes from a fixed table at offset 6420
            // plus the index.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 36U;
                c.A1 = c.S1;
                c.RA = 2149322160U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149280932U);
                _m.WriteU16(c.S2 + 0U, (ushort)c.S0);
                c.At = 2149056512U;
                c.At = c.At + c.S0;
                c.V0 = _m.ReadU8(c.At + 6420U);
                c.S1 = c.S1 + 188U;
                c.V0 = c.V0 << 8;
                c.V0 = c.S0 | c.V0;
                c.S0 = c.S0 + 1U;
                _m.WriteU16(c.S2 + 0U, (ushort)c.V0);
                c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S2 = c.S2 + 188U;
            }
            c.S2 = c.S2 + 188U;
            c.S0 = 0U;
            // Continues in the next four slots with kind 37, numbering them 0 to 3 in their
            // halfwords at 48. The ten followers therefore occupy slots 1 to 10 after this record.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 37U;
                c.A1 = c.S1;
                c.RA = 2149322224U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149280932U);
                _m.WriteU16(c.S1 + 48U, (ushort)c.S0);
                c.S0 = c.S0 + 1U;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 188U;
            }
            c.S1 = c.S1 + 188U;
            // Passes 2 to a fixed routine that later blocks also call with 3, 5 and 6. It then
            // sets the counters at 130 and 150 to 64 and bytes 134 and 135 to 6 and 4, before the
            // shared follower layout at block_30.
            c.A0 = 2U;
            c.RA = 2149322252U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149287556U);
            c.V0 = 64U;
            _m.WriteU16(c.S4 + 130U, (ushort)c.V0);
            _m.WriteU16(c.S4 + 150U, (ushort)c.V0);
            c.V0 = 6U;
            _m.WriteU8(c.S4 + 134U, (byte)c.V0);
            c.V0 = 4U;
            _m.WriteU8(c.S4 + 135U, (byte)c.V0);
            goto block_30;
        block_11:
            c.RA = 2149322292U;
            // Passes 3 to the same fixed routine only once RDAI_GetDistanceToPlayerX returns less
            // than 96. The follower layout still runs on every call.
            RDAI_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto block_30;
            }
            c.A0 = 3U;
            c.RA = 2149322312U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149287556U);
            goto block_30;
        block_12:
            c.A0 = 6U;
            c.RA = 2149322328U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149287556U);
            c.RA = 2149322336U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149285300U);
            c.V0 = c.V0 & 1U;
            _m.WriteU8(c.S4 + 132U, (byte)c.V0);
            goto block_30;
        block_13:
            c.V0 = _m.ReadU16(c.S4 + 46U);
            if (c.V0 == 0)
            {
                c.RA = 2149322372U;
                Random_rdai(c, m);
                c.V1 = _m.ReadU8(c.S4 + 132U);
                if (c.V1 == 0)
                {
                    c.FP = c.V0 << 1;
                }
                else
                {
                    c.FP = c.V0 << 1;
                    c.FP = c.FP + 256U;
                    goto block_14;
                }
                c.FP = c.FP + 1280U;
            block_14:
                c.A0 = c.FP;
                c.RA = 2149322408U;
                SoTN_main.rcos(c, m);
                // Places the point 96 units from the reference position: 3 × cos << 5 >> 12 equals
                // 96 × cos / 4096. The sine term is negated. A cosine of 4096 gives an X offset of
                // 96.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.S3 = ((uint)((int)c.V1 >> 12));
                c.A0 = c.FP;
                c.RA = 2149322432U;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = 0U - c.V1;
                c.S5 = ((uint)((int)c.V1 >> 12));
                c.V0 = 2147942400U;
                c.V0 = _m.ReadU16(c.V0 + 13274U);
                // Writes the target point into the indexed 52-byte record at +8 and +10.
                // Sign-extended copies are kept in S3 and S5 for the angle calculation.
                c.A0 = _m.ReadU32(c.S4 + 124U);
                c.V0 = c.V0 + c.S3;
                _m.WriteU16(c.A0 + 8U, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V1 = 2147942400U;
                c.V1 = _m.ReadU16(c.V1 + 13278U);
                c.S3 = ((uint)((int)c.V0 >> 16));
                c.V1 = c.V1 + c.S5;
                c.V0 = c.V1 << 16;
                c.S5 = ((uint)((int)c.V0 >> 16));
                _m.WriteU16(c.A0 + 10U, (ushort)(c.V1));
                c.A0 = (uint)(short)_m.ReadU16(c.S4 + 6U);
                c.A1 = (uint)(short)_m.ReadU16(c.S4 + 2U);
                // Aims at the target: ratan2 takes dy in A0 and dx in A1, measured from this
                // record to the point. The velocity words at 8 and 12 become 12 × cos and 12 × sin
                // of that angle, so a cosine of 4096 gives 49152.
                c.A0 = c.S5 - c.A0;
                c.A1 = c.S3 - c.A1;
                c.RA = 2149322524U;
                SoTN_main.ratan2(c, m);
                c.FP = c.V0;
                c.A0 = c.FP;
                c.RA = 2149322536U;
                SoTN_main.rcos(c, m);
                c.A0 = c.FP;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                _m.WriteU32(c.S4 + 8U, c.V1);
                c.RA = 2149322560U;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = _m.ReadU16(c.S4 + 46U);
                c.V1 = c.V1 << 2;
                _m.WriteU32(c.S4 + 12U, c.V1);
                // Arms a timeout of 128 in the halfword at 128 and advances the substep to 1.
                c.V1 = 128U;
                _m.WriteU16(c.S4 + 128U, (ushort)(c.V1));
                c.V0 = c.V0 + 1U;
                _m.WriteU16(c.S4 + 46U, (ushort)c.V0);
            }
            c.RA = 2149322604U;
            Dispatcher.Call(c, m, 2149285368U);
            // On every call, compares the record with the stored target point using absolute
            // differences. Being within 8 on both axes sends the substep back to 0, so a new point
            // is picked.
            c.A0 = _m.ReadU32(c.S4 + 124U);
            c.V1 = (uint)(short)_m.ReadU16(c.S4 + 2U);
            c.V0 = (uint)(short)_m.ReadU16(c.S4 + 6U);
            c.A1 = (uint)(short)_m.ReadU16(c.A0 + 8U);
            c.A0 = (uint)(short)_m.ReadU16(c.A0 + 10U);
            c.S3 = c.A1 - c.V1;
            c.S5 = c.A0 - c.V0;
            if ((int)c.S3 < 0)
            {
                c.S3 = 0U - c.S3;
            }
            if ((int)c.S5 < 0)
            {
                c.S5 = 0U - c.S5;
            }
            c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto block_15;
                }
            }
            // Otherwise the timeout at 128 is decremented. Reaching zero also resets the substep,
            // so an unreached target is dropped after 128 calls.
            c.V0 = _m.ReadU16(c.S4 + 128U);
            c.V0 = c.V0 - 1U;
            _m.WriteU16(c.S4 + 128U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto block_16;
            }
        block_15:
            _m.WriteU16(c.S4 + 46U, (ushort)(0));
        block_16:
            c.V0 = 2147942400U;
            // S3 is the horizontal distance from the record to the reference position, negated
            // when byte 132 is set, so it is measured along the side the flag selects.
            c.V0 = (uint)(short)_m.ReadU16(c.V0 + 13274U);
            c.V1 = (uint)(short)_m.ReadU16(c.S4 + 2U);
            c.A0 = _m.ReadU8(c.S4 + 132U);
            if (c.A0 == 0)
            {
                c.S3 = c.V0 - c.V1;
            }
            else
            {
                c.S3 = c.V0 - c.V1;
                c.S3 = 0U - c.S3;
            }
            // Beyond 128, the word at 12 is cleared and the word at 8 gets 49152, or -49152
            // (0xFFFF4000) when byte 132 is set. The counter at 130 is then reset to 64.
            c.V0 = (uint)((int)c.S3 < 129 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)c.S3 < 64 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S3 < 64 ? 1 : 0);
                c.V0 = _m.ReadU8(c.S4 + 132U);
                if (c.V0 == 0)
                {
                    _m.WriteU32(c.S4 + 12U, 0U);
                }
                else
                {
                    _m.WriteU32(c.S4 + 12U, 0U);
                    c.V0 = 4294901760U;
                    c.V0 = c.V0 | 16384U;
                    goto block_17;
                }
                c.V0 = 49152U;
            block_17:
                _m.WriteU32(c.S4 + 8U, c.V0);
                c.V0 = (uint)((int)c.S3 < 64 ? 1 : 0);
            }
            // Below 64 the direction is reversed: -49152 with the flag clear, +49152 with it set.
            // The counter at 130 counts down, and at zero 5 is passed to the fixed routine.
            // Distances from 64 to 128 only reset the counter to 64.
            if (c.V0 == 0)
            {
                c.V0 = 64U;
            }
            else
            {
                c.V0 = 64U;
                c.V0 = _m.ReadU8(c.S4 + 132U);
                if (c.V0 == 0)
                {
                    _m.WriteU32(c.S4 + 12U, 0U);
                }
                else
                {
                    _m.WriteU32(c.S4 + 12U, 0U);
                    c.V0 = 49152U;
                    goto block_18;
                }
                c.V0 = 4294901760U;
                c.V0 = c.V0 | 16384U;
            block_18:
                _m.WriteU32(c.S4 + 8U, c.V0);
                c.V0 = _m.ReadU16(c.S4 + 130U);
                c.V0 = c.V0 - 1U;
                _m.WriteU16(c.S4 + 130U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto block_19;
                }
                c.A0 = 5U;
                c.RA = 2149322872U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149287556U);
                goto block_19;
            }
            _m.WriteU16(c.S4 + 130U, (ushort)c.V0);
        block_19:
            c.V0 = _m.ReadU8(c.S4 + 134U);
            if (c.V0 == 0)
            {
                goto block_30;
            }
            c.V0 = _m.ReadU16(c.S4 + 150U);
            c.V0 = c.V0 - 1U;
            _m.WriteU16(c.S4 + 150U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto block_30;
            }
            c.RA = 2149322936U;
            Random_rdai(c, m);
            c.V1 = c.V0 & 3U;
            c.V0 = 2U;
            // r of 0 or 1 reaches the single-follower order below, r of 2 continues to the aimed
            // order after this block, and r of 3 jumps to block_21.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 3U;
                }
                else
                {
                    c.V0 = 3U;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 640U;
                        goto block_21;
                    }
                    c.V0 = 640U;
                    goto block_30;
                }
                if ((int)c.V1 < 0)
                {
                    c.V0 = 256U;
                    goto block_30;
                }
                // Resets the counter to 256 and picks the k-th of the first six slots whose flag
                // bit 256 is clear, where k = rand % byte134 + 1. For rand 17 and byte 134 = 6, k
                // is 6. Byte 134 is known nonzero here, so the division-by-zero break is not
                // reached.
                c.V0 = 256U;
                _m.WriteU16(c.S4 + 150U, (ushort)c.V0);
                c.RA = 2149322992U;
                Random_rdai(c, m);
                c.V1 = _m.ReadU8(c.S4 + 134U);
                if (c.V1 != 0)
                {
                    if (c.V0 == 2147483648U && c.V1 == 4294967295U)
                    {
                        c.LO = 2147483648U;
                        c.HI = 0U;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.V1);
                        c.HI = (uint)((int)c.V0 % (int)c.V1);
                    }
                }
                if (c.V1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 4294967295U;
                if (c.V1 != c.At)
                {
                    c.At = 2147483648U;
                }
                else
                {
                    c.At = 2147483648U;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                // HI holds the remainder from the division above. The loop decrements k for each
                // clear slot, stops on the slot that brings k to zero, and sets that slot's byte
                // 148 to 1.
                c.V1 = c.HI;
                c.S1 = c.S4 + 188U;
                c.S0 = 0U;
                c.V1 = c.V1 + 1U;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = _m.ReadU32(c.S1 + 52U);
                    c.V0 = c.V0 & 256U;
                    if (c.V0 == 0)
                    {
                        c.V1 = c.V1 - 1U;
                    }
                    if (c.V1 == 0)
                    {
                        c.S0 = c.S0 + 1U;
                        goto block_20;
                    }
                    c.S0 = c.S0 + 1U;
                    c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188U;
                }
                c.S1 = c.S1 + 188U;
            block_20:
                c.V0 = 1U;
                _m.WriteU8(c.S1 + 148U, (byte)c.V0);
                goto block_30;
            }
            // Aimed order: resets the counter to 384 and takes the angle from this record toward
            // the global record at 13272. Each of the six slots then gets byte 148 = 3 and that
            // angle in its halfword at 144; base + 332 is slot 1 + 144.
            c.V0 = 384U;
            _m.WriteU16(c.S4 + 150U, (ushort)c.V0);
            c.A1 = 2147942400U;
            c.A1 = c.A1 + 13272U;
            c.A0 = c.S4;
            c.RA = 2149323136U;
            RDAI_GetAngleBetweenEntities(c, m);
            c.FP = c.V0;
            c.S0 = 0U;
            c.A0 = 3U;
            c.V1 = c.S4 + 332U;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = c.S0 + 1U;
                _m.WriteU8(c.V1 + 4U, (byte)c.A0);
                _m.WriteU16(c.V1, (ushort)c.FP);
                c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 188U;
            }
            c.V1 = c.V1 + 188U;
            goto block_30;
        block_21:
            _m.WriteU16(c.S4 + 150U, (ushort)c.V0);
            c.V1 = 64U;
            c.S0 = 0U;
            c.A1 = 5U;
            c.A0 = c.S4 + 338U;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = _m.ReadU32(c.A0 - 98U);
                c.V0 = c.V0 & 256U;
                if (c.V0 != 0)
                {
                    c.S0 = c.S0 + 1U;
                }
                else
                {
                    c.S0 = c.S0 + 1U;
                    _m.WriteU16(c.A0, (ushort)c.V1);
                    c.V1 = c.V1 + 64U;
                    _m.WriteU8(c.A0 - 2U, (byte)c.A1);
                }
                c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 188U;
            }
            c.A0 = c.A0 + 188U;
            goto block_30;
        block_22:
            c.V1 = _m.ReadU16(c.S4 + 46U);
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 64U;
                        goto block_23;
                    }
                    c.A0 = 64U;
                    goto block_30;
                }
                c.V0 = 2U;
                if (c.V1 != c.V0)
                {
                    goto block_30;
                }
                goto block_24;
            block_23:
                c.V0 = (uint)(short)_m.ReadU16(c.S4 + 6U);
                c.A0 = c.A0 - c.V0;
                c.V0 = (uint)(short)_m.ReadU16(c.S4 + 2U);
                c.A1 = 128U;
                c.A1 = c.A1 - c.V0;
                c.RA = 2149323344U;
                SoTN_main.ratan2(c, m);
                c.FP = c.V0;
                c.A0 = c.FP;
                c.RA = 2149323356U;
                SoTN_main.rcos(c, m);
                c.A0 = c.FP;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                _m.WriteU32(c.S4 + 8U, c.V1);
                c.RA = 2149323380U;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                _m.WriteU32(c.S4 + 12U, c.V1);
                c.V1 = _m.ReadU16(c.S4 + 46U);
                c.V0 = _m.ReadU8(c.S4 + 132U);
                c.V1 = c.V1 + 1U;
                c.V0 = c.V0 ^ 1U;
                _m.WriteU8(c.S4 + 132U, (byte)c.V0);
                _m.WriteU16(c.S4 + 46U, (ushort)c.V1);
                goto block_30;
            }
            // Phase 1: with byte 132 set, the record waits until x reaches 129 and then gets
            // +196608 in the word at 8. With the byte clear, it waits until x drops below 128 and
            // gets -196608. Either way the substep then advances through block_27.
            c.RA = 2149323432U;
            Dispatcher.Call(c, m, 2149285368U);
            c.V0 = _m.ReadU8(c.S4 + 132U);
            c.S3 = (uint)(short)_m.ReadU16(c.S4 + 2U);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.S3 < 129 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S3 < 129 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V1 = 196608U;
                    goto block_30;
                }
                c.V1 = 196608U;
                c.V0 = _m.ReadU16(c.S4 + 46U);
                _m.WriteU32(c.S4 + 8U, c.V1);
                goto block_27;
            }
            c.V0 = (uint)((int)c.S3 < 128 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = 4294770688U;
                goto block_30;
            }
            c.V1 = 4294770688U;
            c.V0 = _m.ReadU16(c.S4 + 46U);
            _m.WriteU32(c.S4 + 8U, c.V1);
            goto block_27;
        block_24:
            c.RA = 2149323500U;
            Dispatcher.Call(c, m, 2149285368U);
            // Phase 2 adds 8192 to the word at 12 on each call. Once the side-adjusted distance to
            // the reference position reaches 113, it passes 6 to the fixed routine.
            c.V0 = _m.ReadU32(c.S4 + 12U);
            c.V0 = c.V0 + 8192U;
            _m.WriteU32(c.S4 + 12U, c.V0);
            c.A0 = 2147942400U;
            c.A0 = (uint)(short)_m.ReadU16(c.A0 + 13274U);
            c.V0 = (uint)(short)_m.ReadU16(c.S4 + 2U);
            c.V1 = _m.ReadU8(c.S4 + 132U);
            if (c.V1 == 0)
            {
                c.S3 = c.A0 - c.V0;
            }
            else
            {
                c.S3 = c.A0 - c.V0;
                c.S3 = 0U - c.S3;
            }
            c.V0 = (uint)((int)c.S3 < 113 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto block_30;
            }
            c.A0 = 6U;
            c.RA = 2149323568U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149287556U);
            goto block_30;
        block_25:
            c.V1 = _m.ReadU16(c.S4 + 46U);
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.S0 = 0U;
                        goto block_26;
                    }
                    c.S0 = 0U;
                    goto block_30;
                }
                c.V0 = 2U;
                if (c.V1 == c.V0)
                {
                    c.V1 = 0U;
                    goto block_29;
                }
                c.V1 = 0U;
                goto block_30;
            block_26:
                _m.WriteU16(c.S4 + 60U, (ushort)(0));
                c.V1 = c.S4 + 240U;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = _m.ReadU32(c.V1);
                    c.S0 = c.S0 + 1U;
                    c.V0 = c.V0 | 256U;
                    _m.WriteU32(c.V1, c.V0);
                    c.V0 = (uint)((int)c.S0 < 10 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V1 = c.V1 + 188U;
                }
                c.V1 = c.V1 + 188U;
                c.V0 = _m.ReadU8(c.S4 + 25U);
                c.A0 = 1687U;
                _m.WriteU16(c.S4 + 30U, (ushort)(0));
                c.V0 = c.V0 | 4U;
                _m.WriteU8(c.S4 + 25U, (byte)c.V0);
                c.RA = 2149323696U;
                RDAI_PlaySfxPositional(c, m);
                c.V0 = _m.ReadU16(c.S4 + 46U);
                c.V0 = c.V0 + 1U;
                goto block_28;
            }
            c.RA = 2149323716U;
            Dispatcher.Call(c, m, 2149285368U);
            // Each call adds 6144 to the word at 12 and turns the angle at 30 by -4. When the low
            // three bits of a global counter read from a fixed address are zero, a kind-2 record
            // with parameter 3 is created from this one.
            c.V0 = _m.ReadU32(c.S4 + 12U);
            c.V1 = 2147745792U;
            c.V1 = _m.ReadU32(c.V1 - 13928U);
            c.V0 = c.V0 + 6144U;
            _m.WriteU32(c.S4 + 12U, c.V0);
            c.V0 = _m.ReadU16(c.S4 + 30U);
            c.V1 = c.V1 & 7U;
            c.V0 = c.V0 - 4U;
            if (c.V1 != 0)
            {
                _m.WriteU16(c.S4 + 30U, (ushort)c.V0);
            }
            else
            {
                _m.WriteU16(c.S4 + 30U, (ushort)c.V0);
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 10152U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149323772U;
                RDAI_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 2U;
                }
                else
                {
                    c.A0 = 2U;
                    c.A1 = c.S4;
                    c.A2 = c.S1;
                    c.RA = 2149323796U;
                    RDAI_CreateEntityFromEntity(c, m);
                    c.V0 = 3U;
                    _m.WriteU16(c.S1 + 48U, (ushort)c.V0);
                }
            }
            // Once the signed y at 6 reaches 353, the halfword at 86 is cleared and the substep
            // moves to 2.
            c.V0 = (uint)(short)_m.ReadU16(c.S4 + 6U);
            c.V0 = (uint)((int)c.V0 < 353 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto block_30;
            }
            c.V0 = _m.ReadU16(c.S4 + 46U);
            _m.WriteU16(c.S4 + 86U, (ushort)(0));
        block_27:
            c.V0 = c.V0 + 1U;
        block_28:
            _m.WriteU16(c.S4 + 46U, (ushort)c.V0);
            goto block_30;
        block_29:
            c.S1 = c.S4 + 188U;
            c.S0 = 9U;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(short)_m.ReadU16(c.S1 + 86U);
                if (c.V0 != 0)
                {
                    c.S0 = c.S0 - 1U;
                }
                else
                {
                    c.S0 = c.S0 - 1U;
                    c.V1 = c.V1 + 1U;
                }
                if ((int)c.S0 < 0)
                {
                    break;
                }
                c.S1 = c.S1 + 188U;
            }
            c.S1 = c.S1 + 188U;
            c.S0 = 10U;
            if (c.V1 != c.S0)
            {
                c.S1 = c.S4;
            }
            else
            {
                c.S1 = c.S4;
                c.S0 = 0U;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149323904U;
                    DestroyEntity_rdai(c, m);
                    c.S0 = c.S0 + 1U;
                    c.V0 = (uint)((int)c.S0 < 11 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188U;
                }
                c.S1 = c.S1 + 188U;
                goto block_198;
            }
        block_30:
            c.V0 = _m.ReadU32(c.S4 + 52U);
            c.V0 = c.V0 & 256U;
            if (c.V0 == 0)
            {
                c.A1 = 2147942400U;
                c.A1 = (uint)(short)_m.ReadU16(c.A1 + 13274U);
                c.V1 = (uint)(short)_m.ReadU16(c.S4 + 2U);
                c.A0 = 2147942400U;
                c.A0 = (uint)(short)_m.ReadU16(c.A0 + 13278U);
                c.V0 = (uint)(short)_m.ReadU16(c.S4 + 6U);
                c.S3 = c.A1 - c.V1;
                c.S5 = c.A0 - c.V0;
                c.A0 = c.S5;
                c.A1 = c.S3;
                c.RA = 2149323992U;
                SoTN_main.ratan2(c, m);
                // Each square is a 64-bit product whose low word is taken from LO. The two low
                // words are summed into A0 as the input to SquareRoot0.
                long node_1C1308 = (long)(int)c.S3 * (long)(int)c.S3;
                c.LO = (uint)node_1C1308; c.HI = (uint)(node_1C1308 >> 32);
                c.V1 = c.LO;
                long node_1C134C = (long)(int)c.S5 * (long)(int)c.S5;
                c.LO = (uint)node_1C134C; c.HI = (uint)(node_1C134C >> 32);
                c.S1 = c.S4 + 188U;
                // S2 starts at -48 and steps by 16, jumping from 0 to 16. The six slots therefore
                // receive offsets -48, -32, -16, 16, 32 and 48 along FP + 1024, a quarter turn at
                // 4096 units per turn.
                c.S2 = 4294967248U;
                c.S0 = 0U;
                c.S6 = c.S4 + 328U;
                c.FP = c.V0;
                // The rotated angle is kept at SP+16 because A0 must be reloaded between the
                // cosine and sine calls.
                c.A3 = c.FP + 1024U;
                _m.WriteU32(c.SP + 16U, c.A3);
                c.A0 = c.LO;
                c.A0 = c.V1 + c.A0;
                c.RA = 2149324052U;
                SoTN_main.SquareRoot0(c, m);
                c.S7 = c.V0;
                c.S3 = _m.ReadU32(c.S4);
                c.S5 = _m.ReadU32(c.S4 + 4U);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = _m.ReadU32(c.SP + 16U);
                    c.RA = 2149324076U;
                    SoTN_main.rcos(c, m);
                    // Offsets are added to this record's 32-bit words at 0 and 4, whose high
                    // halfwords are the positions at 2 and 6. For example, -48 × 4096 << 4 = -48
                    // << 16, i.e. -48 in the high halfword. Results go to slot+136 and slot+140.
                    long node_1C1104 = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)(node_1C1104); c.HI = (uint)(node_1C1104 >> 32);
                    c.A0 = _m.ReadU32(c.SP + 16U);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.S3 + c.V0;
                    _m.WriteU32(c.S6 - 4U, c.V0);
                    c.RA = 2149324104U;
                    SoTN_main.rsin(c, m);
                    long node_1C112C = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)node_1C112C; c.HI = (uint)(node_1C112C >> 32);
                    c.S2 = c.S2 + 16U;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.S5 + c.V0;
                    if (c.S2 != 0)
                    {
                        _m.WriteU32(c.S6, c.V0);
                    }
                    else
                    {
                        _m.WriteU32(c.S6, c.V0);
                        c.S2 = 16U;
                    }
                    c.S0 = c.S0 + 1U;
                    c.S6 = c.S6 + 188U;
                    c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188U;
                }
                c.S1 = c.S1 + 188U;
                // Halves the distance, rounding toward zero by adding the sign bit, and clamps it
                // to 32..72. A distance of 200 gives 100, which is clamped to 72.
                c.V0 = c.S7 >> 31;
                c.V0 = c.S7 + c.V0;
                c.S7 = ((uint)((int)c.V0 >> 1));
                c.V0 = (uint)((int)c.S7 < 32 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.S7 < 73 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.S7 < 73 ? 1 : 0);
                    c.S7 = 32U;
                    c.V0 = (uint)((int)c.S7 < 73 ? 1 : 0);
                }
                if (c.V0 != 0)
                {
                    c.S0 = 0U;
                }
                else
                {
                    c.S0 = 0U;
                    c.S7 = 72U;
                }
                // Moves the base point that far along FP, toward the reference position, before
                // placing the four remaining followers.
                c.A0 = c.FP;
                c.RA = 2149324208U;
                SoTN_main.rcos(c, m);
                long node_1C13D0 = (long)(int)c.S7 * (long)(int)c.V0;
                c.LO = (uint)(node_1C13D0); c.HI = (uint)(node_1C13D0 >> 32);
                c.A0 = c.FP;
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.S3 = c.S3 + c.V0;
                c.RA = 2149324232U;
                SoTN_main.rsin(c, m);
                long node_1C13F4 = (long)(int)c.S7 * (long)(int)c.V0;
                c.LO = (uint)(node_1C13F4); c.HI = (uint)(node_1C13F4 >> 32);
                c.S6 = c.FP + 1024U;
                // The second row's first offset is -(byte135 >> 1) × 24, built as (-h × 3) << 3.
                // With byte 135 = 4, available slots 7 to 10 get -48, -24, 0 and 24, and each also
                // receives FP in its halfword at 144.
                c.V1 = _m.ReadU8(c.S4 + 135U);
                c.S1 = c.S1 + 140U;
                c.V1 = c.V1 >> 1;
                c.V1 = 0U - c.V1;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.S2 = c.V0 << 3;
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.S5 = c.S5 + c.V0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // A slot with bit 256 set in its flag word keeps its position and does not
                    // consume an offset.
                    c.V0 = _m.ReadU32(c.S1 - 88U);
                    c.V0 = c.V0 & 256U;
                    if (c.V0 != 0)
                    {
                        c.S0 = c.S0 + 1U;
                    }
                    else
                    {
                        c.S0 = c.S0 + 1U;
                        c.A0 = c.S6;
                        _m.WriteU16(c.S1 + 4U, (ushort)c.FP);
                        c.RA = 2149324312U;
                        SoTN_main.rcos(c, m);
                        long node_1C140C = (long)(int)c.S2 * (long)(int)c.V0;
                        c.LO = (uint)(node_1C140C); c.HI = (uint)(node_1C140C >> 32);
                        c.A0 = c.S6;
                        c.V0 = c.LO;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.S3 + c.V0;
                        _m.WriteU32(c.S1 - 4U, c.V0);
                        c.RA = 2149324340U;
                        SoTN_main.rsin(c, m);
                        long node_1C1434 = (long)(int)c.S2 * (long)(int)c.V0;
                        c.LO = (uint)(node_1C1434); c.HI = (uint)(node_1C1434 >> 32);
                        c.S2 = c.S2 + 24U;
                        c.V0 = c.LO;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.S5 + c.V0;
                        _m.WriteU32(c.S1, c.V0);
                    }
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188U;
                }
                c.S1 = c.S1 + 188U;
                // When the low four bits of this record's flag word are zero, the halfword at 22
                // alternates between 533 and 534 following bit 0 of the global counter.
                c.V0 = _m.ReadU32(c.S4 + 52U);
                c.V0 = c.V0 & 15U;
                if (c.V0 == 0)
                {
                    c.V0 = 2147745792U;
                    c.V0 = _m.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 != 0)
                    {
                        c.V0 = 533U;
                    }
                    else
                    {
                        c.V0 = 533U;
                        c.V0 = 534U;
                    }
                    _m.WriteU16(c.S4 + 22U, (ushort)c.V0);
                }
                // When the counter's low four bits are zero, spawns a kind-35 record from this
                // one. The new record gets this record's address in its word at 128, and its
                // halfword at 36 is set to this record's halfword at 36 plus one.
                c.V0 = 2147745792U;
                c.V0 = _m.ReadU32(c.V0 - 13928U);
                c.V0 = c.V0 & 15U;
                if (c.V0 == 0)
                {
                    c.A0 = 2148007936U;
                    c.A0 = c.A0 - 10152U;
                    c.A1 = c.A0 + 6016U;
                    c.RA = 2149324468U;
                    RDAI_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0)
                    {
                        c.A0 = 35U;
                    }
                    else
                    {
                        c.A0 = 35U;
                        c.A1 = c.S4;
                        c.A2 = c.S1;
                        c.RA = 2149324492U;
                        RDAI_CreateEntityFromEntity(c, m);
                        _m.WriteU32(c.S1 + 128U, c.S4);
                        c.V0 = _m.ReadU16(c.S4 + 36U);
                        c.V0 = c.V0 + 1U;
                        _m.WriteU16(c.S1 + 36U, (ushort)c.V0);
                    }
                }
            }
        block_198:
            c.RA = _m.ReadU32(c.SP + 60U);
            c.FP = _m.ReadU32(c.SP + 56U);
            c.S7 = _m.ReadU32(c.SP + 52U);
            c.S6 = _m.ReadU32(c.SP + 48U);
            c.S5 = _m.ReadU32(c.SP + 44U);
            c.S4 = _m.ReadU32(c.SP + 40U);
            c.S3 = _m.ReadU32(c.SP + 36U);
            c.S2 = _m.ReadU32(c.SP + 32U);
            c.S1 = _m.ReadU32(c.SP + 28U);
            c.S0 = _m.ReadU32(c.SP + 24U);
            c.SP = c.SP + 64U;
            return;
        }
    }
}
