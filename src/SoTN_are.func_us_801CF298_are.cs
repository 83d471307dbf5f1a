/*
 * Runs one update of a state machine for the entity whose address arrives in A0, stepping on the
 * halfword at entity+44. Step 0 clamps entity+2 to [-96, 352], initializes the entity, obtains a
 * slot index through an indirect call and links a 52-byte record at entity+124, then falls into
 * step 1. Steps 1 and 2 set the record's target halfword at +20 and derive entity+70 and entity+16
 * from the distance to the record's +8, and step 3 writes 8 to the record's +50. Every step that
 * survives ends in AnimateEntity_are, and the entity is destroyed when that returns zero or when
 * the slot call returns -1. S0 holds the entity across all calls, so it and RA live on a 24-byte
 * stack frame until exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_are {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CF298_are(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // S0 keeps the entity pointer across the calls below, so the caller's S0 is spilled at
            // SP+16 and RA at SP+20, and both are read back at the end.
            c.SP = c.SP - 24U;
            ps.WriteU32((c.SP + 16U), c.S0);
            c.S0 = c.A0;
            ps.WriteU32((c.SP + 20U), c.RA);
            c.V1 = (ushort)ps.ReadU16((c.S0 + 44U));
            c.V0 = 1U;
            // Step 1 skips initialization and goes straight to the target update after the else
            // block; step 0 runs the initialization and then falls into that same update in the
            // same call.
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                // With 1 already handled above, a step below 2 here is 0 and continues to the
                // initialization.
                if (c.V0 != 0U) {
                    if (c.V1 != 0U) {
                        goto body_block_7C712;
                    }
                } else {
                    // Steps 2 and 3 jump to their own blocks; any step of 4 or more only animates.
                    c.V0 = 2U;
                    if (c.V1 == c.V0) {
                        c.V0 = 3U;
                        goto body_block_7C5FC;
                    }
                    c.V0 = 3U;
                    if (c.V1 == c.V0) {
                        c.V0 = 8U;
                        goto body_block_7C6A0;
                    }
                    c.V0 = 8U;
                    goto body_block_7C712;
                }
                // Clamps the signed halfword at entity+2 to [-96, 352]: 400 becomes 352, -120
                // becomes -96, 100 is kept. The lower test uses the original value, which gives
                // the same result because 352 is never below -96.
                c.V1 = (uint)(short)ps.ReadU16((c.S0 + 2U));
                c.V0 = (uint)(((int)c.V1 < 353) ? 1 : 0);
                if (c.V0 != 0U) {
                    c.V0 = (uint)(((int)c.V1 < -96) ? 1 : 0);
                } else {
                    c.V0 = (uint)(((int)c.V1 < -96) ? 1 : 0);
                    c.V0 = 352U;
                    ps.WriteU16((c.S0 + 2U), (ushort)(c.V0));
                    c.V0 = (uint)(((int)c.V1 < -96) ? 1 : 0);
                }
                if (c.V0 == 0U) {
                    c.V0 = 4294967200U; /* -96 */
                } else {
                    c.V0 = 4294967200U; /* -96 */
                    ps.WriteU16((c.S0 + 2U), (ushort)(c.V0));
                }
                // InitializeEntity_are gets 0x80180000+2892 in A0 while S0 still holds the entity.
                c.A0 = 2149056512U; /* 0x80180000 */
                c.A0 = c.A0 + 2892U;
                c.RA = 2149341140U; /* 0x801C57D4 */
                InitializeEntity_are(c, ps);
                c.A0 = 2U;
                c.V0 = 4294967288U; /* -8 */
                ps.WriteU16((c.S0 + 18U), (ushort)(c.V0));
                c.V0 = 1U;
                ps.WriteU8((c.S0 + 71U), (byte)(c.V0));
                // Indirect call through the function pointer stored at 0x80040000-14408, with A0=2
                // and A1=1. The result is taken as a signed 16-bit index, and -1 destroys the
                // entity at once without animating.
                c.V0 = 2147745792U; /* 0x80040000 */
                c.V0 = (uint)ps.ReadU32((c.V0 - 14408U));
                c.A1 = 1U;
                c.RA = 2149341180U; /* 0x801C57FC */
                Dispatcher.Call(c, ps, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)(((int)c.V0) >> 16);
                c.V0 = 4294967295U; /* -1 */
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto body_block_7C72C;
                }
                // Multiplies the index by 52 through shifts and adds (2a, 3a, 12a, 13a, 52a), so
                // index 3 lands 156 bytes past 0x80080000+28652. The index goes to entity+100 and
                // the record address to entity+124, which the later steps read back.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U; /* 0x80080000 */
                c.V1 = c.V1 + 28652U;
                c.A1 = c.V0 + c.V1;
                c.V0 = (uint)ps.ReadU32((c.S0 + 52U));
                ps.WriteU32((c.S0 + 100U), (uint)(c.A0));
                c.A0 = (ushort)ps.ReadU16((c.S0 + 20U));
                c.V1 = 8388608U; /* 0x800000 */
                ps.WriteU32((c.S0 + 124U), (uint)(c.A1));
                // Bit 0x800000 is set in the word at entity+52 on both paths.
                c.V0 = c.V0 | c.V1;
                // The record's halfwords +20 and +8 both start at entity+2 shifted by 32: plus
                // when entity+20 is nonzero, minus when it is zero, so 100 gives 132 or 68.
                if (c.A0 == 0U) {
                    ps.WriteU32((c.S0 + 52U), (uint)(c.V0));
                } else {
                    ps.WriteU32((c.S0 + 52U), (uint)(c.V0));
                    c.V0 = (ushort)ps.ReadU16((c.S0 + 2U));
                    c.V0 = c.V0 + 32U;
                    goto body_block_7C5F0;
                }
                c.V0 = (ushort)ps.ReadU16((c.S0 + 2U));
                c.V0 = c.V0 - 32U;
                body_block_7C5F0:
                ps.WriteU16((c.A1 + 20U), (ushort)(c.V0));
                ps.WriteU16((c.A1 + 8U), (ushort)(c.V0));
                c.A0 = 1669U; /* 0x685 */
                // The record's bytes +4..+6 and +16..+18 get 104, 104, 112, and halfwords +10 and
                // +22 get entity+6 minus 9, so both groups start out equal.
                c.V1 = (ushort)ps.ReadU16((c.S0 + 6U));
                c.V0 = 104U;
                ps.WriteU8((c.A1 + 16U), (byte)(c.V0));
                ps.WriteU8((c.A1 + 4U), (byte)(c.V0));
                ps.WriteU8((c.A1 + 17U), (byte)(c.V0));
                ps.WriteU8((c.A1 + 5U), (byte)(c.V0));
                c.V0 = 112U;
                ps.WriteU8((c.A1 + 18U), (byte)(c.V0));
                ps.WriteU8((c.A1 + 6U), (byte)(c.V0));
                c.V1 = c.V1 - 9U;
                ps.WriteU16((c.A1 + 22U), (ushort)(c.V1));
                ps.WriteU16((c.A1 + 10U), (ushort)(c.V1));
                c.V1 = (ushort)ps.ReadU16((c.S0 + 36U));
                c.V0 = 10U;
                ps.WriteU16((c.A1 + 50U), (ushort)(c.V0));
                ps.WriteU16((c.A1 + 38U), (ushort)(c.V1));
                // PlaySfxPositional_are is called with 0x685 in A0 and the entity in S0.
                c.RA = 2149341364U; /* 0x801C58B4 */
                PlaySfxPositional_are(c, ps);
            }
            // Step 1 takes the record from entity+124, so step 0 must have run first. The signed
            // halfword at 0x80070000+13274 serves as a bound for the target.
            c.A1 = (uint)ps.ReadU32((c.S0 + 124U));
            c.V0 = (ushort)ps.ReadU16((c.S0 + 20U));
            c.V1 = 2147942400U; /* 0x80070000 */
            c.V1 = (uint)(short)ps.ReadU16((c.V1 + 13274U));
            // With entity+20 nonzero, the target is the bound if the record's +8 lies below it,
            // else 256. With entity+20 zero, the target is the bound if +8 lies above it, else 0.
            if (c.V0 != 0U) {
                c.V0 = (uint)(short)ps.ReadU16((c.A1 + 8U));
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 != 0U) {
                    c.V0 = 256U; /* 0x100 */
                    goto body_block_7C6A8;
                }
                c.V0 = 256U; /* 0x100 */
                ps.WriteU16((c.A1 + 20U), (ushort)(c.V0));
                goto body_block_7C6B4;
            }
            c.V0 = (uint)(short)ps.ReadU16((c.A1 + 8U));
            c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
            if (c.V0 == 0U) {
                goto body_block_7C6B0;
            }
            body_block_7C6A8:
            ps.WriteU16((c.A1 + 20U), (ushort)(c.V1));
            goto body_block_7C6B4;
            body_block_7C6B0:
            ps.WriteU16((c.A1 + 20U), (ushort)((uint)(ushort)0U));
            body_block_7C6B4:
            c.V1 = (uint)(short)ps.ReadU16((c.A1 + 20U));
            c.A0 = (uint)(short)ps.ReadU16((c.A1 + 8U));
            c.V0 = 4U;
            ps.WriteU16((c.S0 + 60U), (ushort)(c.V0));
            c.V1 = c.V1 - c.A0;
            if ((int)c.V1 < 0) {
                c.V1 = 0U - c.V1;
            }
            c.V0 = c.V1 >> 31;
            c.V0 = c.V1 + c.V0;
            c.V0 = (uint)(((int)c.V0) >> 1);
            ps.WriteU8((c.S0 + 70U), (byte)(c.V0));
            c.V0 = (ushort)ps.ReadU16((c.S0 + 44U));
            c.V1 = (uint)ps.ReadU8((c.S0 + 70U));
            c.V0 = c.V0 + 1U;
            c.V1 = 0U - c.V1;
            c.V1 = c.V1 - 32U;
            ps.WriteU16((c.S0 + 44U), (ushort)(c.V0));
            ps.WriteU16((c.S0 + 16U), (ushort)(c.V1));
            goto body_block_7C712;
            // Step 2 advances to 3 and writes 2 to the record's +50. If entity+68 is nonzero it
            // only clears entity+60. Otherwise entity+60 becomes 9, the target resets to 256 or 0
            // by entity+20 without the bound, and entity+70 and entity+16 are recomputed as in
            // step 1.
            body_block_7C5FC:
            c.V0 = (ushort)ps.ReadU16((c.S0 + 44U));
            c.A1 = (uint)ps.ReadU32((c.S0 + 124U));
            c.V0 = c.V0 + 1U;
            ps.WriteU16((c.S0 + 44U), (ushort)(c.V0));
            c.V0 = 2U;
            ps.WriteU16((c.A1 + 50U), (ushort)(c.V0));
            c.V0 = (ushort)ps.ReadU16((c.S0 + 68U));
            if (c.V0 != 0U) {
                c.V0 = 9U;
                goto body_block_7C6AC;
            }
            c.V0 = 9U;
            c.V1 = (ushort)ps.ReadU16((c.S0 + 20U));
            if (c.V1 == 0U) {
                ps.WriteU16((c.S0 + 60U), (ushort)(c.V0));
            } else {
                ps.WriteU16((c.S0 + 60U), (ushort)(c.V0));
                c.V0 = 256U; /* 0x100 */
                ps.WriteU16((c.A1 + 20U), (ushort)(c.V0));
                goto body_block_7C6F4;
            }
            ps.WriteU16((c.A1 + 20U), (ushort)((uint)(ushort)0U));
            body_block_7C6F4:
            c.V0 = (uint)(short)ps.ReadU16((c.A1 + 20U));
            c.V1 = (uint)(short)ps.ReadU16((c.A1 + 8U));
            c.V0 = c.V0 - c.V1;
            if ((int)c.V0 >= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V1 = 0U - c.V1;
            }
            c.V0 = c.V1 >> 31;
            c.V0 = c.V1 + c.V0;
            c.V0 = (uint)(((int)c.V0) >> 1);
            ps.WriteU8((c.S0 + 70U), (byte)(c.V0));
            c.V0 = (uint)ps.ReadU8((c.S0 + 70U));
            c.V0 = 0U - c.V0;
            c.V0 = c.V0 - 32U;
            ps.WriteU16((c.S0 + 16U), (ushort)(c.V0));
            goto body_block_7C712;
            // Step 3 writes the 8 set before the jump to the record's +50 and clears entity+60.
            // The step is not advanced, so these writes repeat on every call.
            body_block_7C6A0:
            c.A1 = (uint)ps.ReadU32((c.S0 + 124U));
            ps.WriteU16((c.A1 + 50U), (ushort)(c.V0));
            body_block_7C6AC:
            ps.WriteU16((c.S0 + 60U), (ushort)((uint)(ushort)0U));
            // AnimateEntity_are gets 0x80180000+7984 and the entity, and a zero result in V0 falls
            // through into DestroyEntity_are.
            body_block_7C712:
            c.A0 = 2149056512U; /* 0x80180000 */
            c.A0 = c.A0 + 7984U;
            c.A1 = (uint)(c.S0);
            c.RA = 2149341700U; /* 0x801C5A04 */
            AnimateEntity_are(c, ps);
            if (c.V0 != 0U) {
                goto body_block_7C73C;
            }
            body_block_7C72C:
            c.A0 = (uint)(c.S0);
            c.RA = 2149341716U; /* 0x801C5A14 */
            DestroyEntity_are(c, ps);
            body_block_7C73C:
            c.RA = (uint)ps.ReadU32((c.SP + 20U));
            c.S0 = (uint)ps.ReadU32((c.SP + 16U));
            c.SP = c.SP + 24U;
        }
    }
}
