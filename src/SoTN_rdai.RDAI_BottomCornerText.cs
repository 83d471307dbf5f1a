/*
 * Runs game routines against a register-level CPU context and emulated memory: each method carves
 * a frame from c.SP, saves the callee-saved registers and RA it changes, and restores them before
 * returning. Arguments arrive in A0–A3 and results leave in V0. RDAI_BottomCornerText measures a
 * byte string and fills a chain of 52-byte records from a slot returned by an indirect call.
 * RDAI_ApproachTarget steps a halfword toward a target. func_801BF830_rdai is a per-entity state
 * machine; it uses func_801BF6B4 for movement probes, and fixed-address calls with a number in A0
 * move it between states. Every loop calls Interrupts.Poll once per pass.
 */
#pragma warning disable CS8981, CA1716, CA1707, CA1024, CS0649, CS0169, CA1051, CA1065, CS3021, IDE1006, CS0164
#pragma warning restore CS8981
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_BottomCornerText(CpuContext c, IMemory m)
        {
            var psm = (PSMemory)m;
            // Sets up a 96-byte frame: S1, S0 and RA go to +84, +80 and +88, and the scratch text
            // buffer occupies SP+16 through SP+79.
            c.SP = c.SP - 96u;
            psm.WriteU32(c.SP + 84u, c.S1);
            // S1 keeps the caller's A1 for the rest of the routine; only its low byte is tested
            // later, to choose the colour bytes and the horizontal placement.
            c.S1 = c.A1;
            c.A1 = c.SP + 16u;
            psm.WriteU32(c.SP + 80u, c.S0);
            // S0 accumulates the text width (8 per copied nonzero byte, 4 per zero byte), and T5
            // counts the nonzero bytes.
            c.S0 = 0u;
            c.T5 = 0u;
            // Clears the 64-byte buffer: V0 counts down from 63 and the loop stops once it goes
            // negative, so exactly 64 bytes are zeroed.
            c.V0 = 63u;
            psm.WriteU32(c.SP + 88u, c.RA);
        label_5:
            Interrupts.Poll(c, m);
            psm.WriteU8(c.A1, (byte)0);
            c.V0 = c.V0 - 1u;
            if ((int)(c.V0) < (int)(0u))
            {
                goto label_1;
            }

            c.A1 = c.A1 + 1u;
            goto label_5;
        label_1:
            c.A1 = c.A1 + 1u;
            // Rewinds the write pointer to the start of the buffer before the copy loop.
            c.A1 = c.SP + 16u;
            c.V0 = 255u;
        // Copies bytes from A0 into the buffer. A 0xFF byte acts as an escape: 0xFF followed by 0
        // ends the copy, and 0xFF followed by any other byte copies that byte. For example, 41 FF
        // 42 FF 00 yields 41 42, with width 16 and count 2. A plain zero byte is copied and adds 4
        // to the width.
        label_19:
            Interrupts.Poll(c, m);
            c.V1 = psm.ReadU8(c.A0);
            if (c.V1 != c.V0)
            {
                c.A0 = c.A0 + 1u;
            }
            else
            {
                c.A0 = c.A0 + 1u;
                c.V1 = psm.ReadU8(c.A0);
                if (c.V1 != 0u)
                {
                    c.A0 = c.A0 + 1u;
                }
                else
                {
                    c.A0 = c.A0 + 1u;
                    goto label_18;
                }
            }

            psm.WriteU8(c.A1, (byte)(c.V1 & 0xFFu));
            if (c.V1 == 0u)
            {
                c.A1 = c.A1 + 1u;
                goto label_16;
            }

            c.A1 = c.A1 + 1u;
            c.T5 = c.T5 + 1u;
            c.S0 = c.S0 + 8u;
            goto label_19;
        label_16:
            c.S0 = c.S0 + 4u;
            goto label_19;
        label_18:
            c.A1 = c.T5 & 0xFFFFu;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = psm.ReadU32(c.V0 - 14408u);
            c.A1 = c.A1 + 4u;
            c.RA = 2149315612u;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and stored globally. The value -1 returns
            // at once, before the records are touched and before 304 is stored.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)(c.V0) >> 16);
            c.V0 = uint.MaxValue;
            c.At = 2148073472u;
            psm.WriteU32(c.At + 29716u, c.V1);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
                goto label_2;
            }

            // Computes index × 52 with shifts and adds: ×2, +1 gives ×3, ×4 gives ×12, +1 gives
            // ×13, ×4 gives ×52. Index 2 therefore lands 104 bytes past the table base, and T4
            // points at that record.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T4 = c.V0 + c.V1;
            c.V0 = 3u;
            psm.WriteU8(c.T4 + 7u, (byte)(c.V0 & 0xFFu));
            // The saved flag byte picks the colour pair. When it is nonzero, bytes +18 and +6
            // become 175. When it is zero, bytes +17 and +5 become 95.
            c.V0 = c.S1 & 0xFFu;
            psm.WriteU8(c.T4 + 40u, (byte)0);
            psm.WriteU8(c.T4 + 28u, (byte)0);
            psm.WriteU8(c.T4 + 16u, (byte)0);
            psm.WriteU8(c.T4 + 4u, (byte)0);
            psm.WriteU8(c.T4 + 41u, (byte)0);
            psm.WriteU8(c.T4 + 29u, (byte)0);
            psm.WriteU8(c.T4 + 17u, (byte)0);
            psm.WriteU8(c.T4 + 5u, (byte)0);
            psm.WriteU8(c.T4 + 42u, (byte)0);
            psm.WriteU8(c.T4 + 30u, (byte)0);
            psm.WriteU8(c.T4 + 18u, (byte)0);
            if (c.V0 == 0u)
            {
                psm.WriteU8(c.T4 + 6u, (byte)0);
            }
            else
            {
                psm.WriteU8(c.T4 + 6u, (byte)0);
                c.V0 = 175u;
                psm.WriteU8(c.T4 + 18u, (byte)(c.V0 & 0xFFu));
                psm.WriteU8(c.T4 + 6u, (byte)(c.V0 & 0xFFu));
                goto label_8;
            }

            c.V0 = 95u;
            psm.WriteU8(c.T4 + 17u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.T4 + 5u, (byte)(c.V0 & 0xFFu));
        label_8:
            c.V0 = c.S1 & 0xFFu;
            if (c.V0 == 0u)
            {
                c.T5 = 7u;
            }
            else
            {
                c.T5 = 7u;
                c.S0 = c.S0 + 4u;
                goto label_9;
            }

            c.V0 = 212u;
            c.T5 = c.V0 - c.S0;
        label_9:
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32u;
            c.T2 = c.T5 + 10u;
            c.T3 = c.V1 + 24u;
            psm.WriteU16(c.T4 + 44u, (ushort)(c.V0 & 0xFFFFu));
            psm.WriteU16(c.T4 + 20u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 208u;
            psm.WriteU16(c.T4 + 22u, (ushort)(c.V0 & 0xFFFFu));
            psm.WriteU16(c.T4 + 10u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 223u;
            psm.WriteU16(c.T4 + 46u, (ushort)(c.V0 & 0xFFFFu));
            psm.WriteU16(c.T4 + 34u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 494u;
            psm.WriteU16(c.T4 + 38u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 17u;
            c.A1 = 31u;
            c.A0 = 407u;
            psm.WriteU16(c.T4 + 50u, (ushort)(c.V0 & 0xFFFFu));
            // T5 − 6 becomes the next record's +8 value. T5 then moves 16 right, where the first
            // character cell is placed.
            c.V0 = c.T5 - 6u;
            c.T1 = 203u;
            c.T0 = 16u;
            c.A2 = 24u;
            c.A3 = 495u;
            psm.WriteU16(c.T4 + 32u, (ushort)(c.T5 & 0xFFFFu));
            psm.WriteU16(c.T4 + 8u, (ushort)(c.T5 & 0xFFFFu));
            c.T5 = c.T5 + 16u;
            // The word at offset 0 of each record links to the next one. The next two records
            // share the constants set above and differ in the +8 value (start − 6, then end + 22)
            // and in the +12 byte (128, then 168).
            c.T4 = psm.ReadU32(c.T4);
            c.V1 = c.V1 + 22u;
            psm.WriteU16(c.T4 + 8u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 128u;
            psm.WriteU16(c.T4 + 26u, (ushort)(c.A1 & 0xFFFFu));
            psm.WriteU16(c.T4 + 14u, (ushort)(c.A0 & 0xFFFFu));
            psm.WriteU16(c.T4 + 10u, (ushort)(c.T1 & 0xFFFFu));
            psm.WriteU8(c.T4 + 12u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.T4 + 13u, (byte)0);
            psm.WriteU8(c.T4 + 24u, (byte)(c.T0 & 0xFFu));
            psm.WriteU8(c.T4 + 25u, (byte)(c.A2 & 0xFFu));
            psm.WriteU16(c.T4 + 38u, (ushort)(c.A3 & 0xFFFFu));
            psm.WriteU16(c.T4 + 50u, (ushort)0);
            c.T4 = psm.ReadU32(c.T4);
            c.V0 = 168u;
            psm.WriteU16(c.T4 + 26u, (ushort)(c.A1 & 0xFFFFu));
            psm.WriteU16(c.T4 + 14u, (ushort)(c.A0 & 0xFFFFu));
            psm.WriteU16(c.T4 + 8u, (ushort)(c.V1 & 0xFFFFu));
            psm.WriteU16(c.T4 + 10u, (ushort)(c.T1 & 0xFFFFu));
            psm.WriteU8(c.T4 + 12u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.T4 + 13u, (byte)0);
            psm.WriteU8(c.T4 + 24u, (byte)(c.T0 & 0xFFu));
            psm.WriteU8(c.T4 + 25u, (byte)(c.A2 & 0xFFu));
            psm.WriteU16(c.T4 + 38u, (ushort)(c.A3 & 0xFFFFu));
            psm.WriteU16(c.T4 + 50u, (ushort)0);
            // The fourth record gets its own byte and halfword constants, plus the T2 and T3
            // positions worked out earlier.
            c.T4 = psm.ReadU32(c.T4);
            c.V0 = 4u;
            psm.WriteU8(c.T4 + 7u, (byte)(c.V0 & 0xFFu));
            c.V0 = 205u;
            psm.WriteU16(c.T4 + 22u, (ushort)(c.V0 & 0xFFFFu));
            psm.WriteU16(c.T4 + 10u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 225u;
            psm.WriteU16(c.T4 + 46u, (ushort)(c.V0 & 0xFFFFu));
            psm.WriteU16(c.T4 + 34u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 152u;
            psm.WriteU8(c.T4 + 36u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.T4 + 12u, (byte)(c.V0 & 0xFFu));
            c.V0 = 156u;
            psm.WriteU8(c.T4 + 48u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.T4 + 24u, (byte)(c.V0 & 0xFFu));
            c.V0 = 2u;
            psm.WriteU8(c.T4 + 25u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.T4 + 13u, (byte)(c.V0 & 0xFFu));
            c.V0 = 22u;
            psm.WriteU16(c.T4 + 26u, (ushort)(c.A1 & 0xFFFFu));
            psm.WriteU16(c.T4 + 14u, (ushort)(c.A0 & 0xFFFFu));
            psm.WriteU16(c.T4 + 32u, (ushort)(c.T2 & 0xFFFFu));
            psm.WriteU16(c.T4 + 8u, (ushort)(c.T2 & 0xFFFFu));
            psm.WriteU16(c.T4 + 44u, (ushort)(c.T3 & 0xFFFFu));
            psm.WriteU16(c.T4 + 20u, (ushort)(c.T3 & 0xFFFFu));
            psm.WriteU8(c.T4 + 49u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.T4 + 37u, (byte)(c.V0 & 0xFFu));
            psm.WriteU16(c.T4 + 38u, (ushort)(c.A3 & 0xFFFFu));
            psm.WriteU16(c.T4 + 50u, (ushort)0);
            c.T4 = psm.ReadU32(c.T4);
            // When the fourth record's link is zero, there are no character records. The loop is
            // skipped, but 304 is still stored.
            if (c.T4 == 0u)
            {
                c.A1 = c.SP + 16u;
                goto label_13;
            }

            c.A1 = c.SP + 16u;
            // Values shared by every character record; only +8 (x), +12 and +13 change per
            // character.
            c.T1 = 30u;
            c.T0 = 406u;
            c.A0 = 8u;
            c.A3 = 496u;
            c.A2 = 212u;
        label_14:
            Interrupts.Poll(c, m);
            // For each nonzero byte, the low nibble × 8 goes to +12 and the high nibble × 8 to
            // +13. For 0x4B that is 88 and 32. The record is filled, the chain advances and x
            // moves by 8. A zero byte only moves x by 4 and consumes no record.
            c.V1 = psm.ReadU8(c.A1);
            if (c.V1 != 0u)
            {
                c.A1 = c.A1 + 1u;
                psm.WriteU16(c.T4 + 8u, (ushort)(c.T5 & 0xFFFFu));
                c.V0 = c.V1 & 15u;
                c.V0 = c.V0 << 3;
                psm.WriteU8(c.T4 + 12u, (byte)(c.V0 & 0xFFu));
                c.V0 = c.V1 & 240u;
                c.V0 = (uint)((int)(c.V0) >> 1);
                psm.WriteU16(c.T4 + 26u, (ushort)(c.T1 & 0xFFFFu));
                psm.WriteU16(c.T4 + 14u, (ushort)(c.T0 & 0xFFFFu));
                psm.WriteU8(c.T4 + 13u, (byte)(c.V0 & 0xFFu));
                psm.WriteU8(c.T4 + 25u, (byte)(c.A0 & 0xFFu));
                psm.WriteU8(c.T4 + 24u, (byte)(c.A0 & 0xFFu));
                psm.WriteU16(c.T4 + 38u, (ushort)(c.A3 & 0xFFFFu));
                psm.WriteU16(c.T4 + 50u, (ushort)0);
                psm.WriteU16(c.T4 + 10u, (ushort)(c.A2 & 0xFFFFu));
                c.T4 = psm.ReadU32(c.T4);
                c.T5 = c.T5 + 8u;
            }
            else
            {
                c.A1 = c.A1 + 1u;
                c.T5 = c.T5 + 4u;
            }

            // The loop ends once the link read from the last filled record is zero, not when the
            // buffer runs out of text.
            if (c.T4 != 0u)
            {
                goto label_14;
            }

        label_13:
            c.V0 = 304u;
            c.At = 2148073472u;
            psm.WriteU32(c.At + 29712u, c.V0);
        label_2:
            c.RA = psm.ReadU32(c.SP + 88u);
            c.S1 = psm.ReadU32(c.SP + 84u);
            c.S0 = psm.ReadU32(c.SP + 80u);
            c.SP = c.SP + 96u;
            return;
        }

        // func_801BF6B4 @ 0x801BF6B4
        // Locals: S0
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BF6B4(CpuContext c, IMemory m)
        {
            var psm = (PSMemory)m;
            // Uses a 64-byte frame. The 16 bytes at SP+16 onward are the output area filled by the
            // probe routine, whose result word and the halfword at SP+48 are read back.
            c.SP = c.SP - 64u;
            c.V1 = 2147942400u;
            // P is the record pointed to by a fixed global. Its word +0 is advanced by the signed
            // step in word +8, and its halfword +6 is lowered by 3.
            c.V1 = psm.ReadU32(c.V1 - 15432u);
            c.A2 = c.SP + 16u;
            psm.WriteU32(c.SP + 60u, c.RA);
            psm.WriteU32(c.SP + 56u, c.S0);
            c.V0 = psm.ReadU32(c.V1);
            c.A0 = psm.ReadU32(c.V1 + 8u);
            c.A3 = 0u;
            c.V0 = c.V0 + c.A0;
            psm.WriteU32(c.V1, c.V0);
            c.V0 = psm.ReadU16(c.V1 + 6u);
            c.S0 = (uint)(short)psm.ReadU16(c.V1 + 2u);
            c.V0 = c.V0 - 3u;
            // The probe is called with x = signed halfword +2, y = (new +6, sign-extended) − 30
            // and A3 = 0, through a function pointer read from a fixed address.
            c.A1 = c.V0 << 16;
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.A1 = c.A1 - 30u;
            psm.WriteU16(c.V1 + 6u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 2147745792u;
            c.V0 = psm.ReadU32(c.V0 - 14404u);
            c.A0 = c.S0;
            c.RA = 2149316368u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psm.ReadU32(c.SP + 16u);
            // When bit 0 of the first result word is clear, the routine returns 0 and P keeps its
            // lowered +6.
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u)
            {
                c.V0 = 0u;
            }
            else
            {
                c.V0 = 0u;
                // Reloads P, then adds the halfword at SP+48 to +6. When the step in +8 is zero it
                // returns 1 right after that write, without a second probe.
                c.A0 = 2147942400u;
                c.A0 = psm.ReadU32(c.A0 - 15432u);
                c.V0 = psm.ReadU16(c.SP + 48u);
                c.V1 = psm.ReadU16(c.A0 + 6u);
                c.A2 = psm.ReadU32(c.A0 + 8u);
                c.V1 = c.V1 + c.V0;
                c.V0 = c.V1 << 16;
                c.A1 = (uint)((int)(c.V0) >> 16);
                if (c.A2 != 0u)
                {
                    psm.WriteU16(c.A0 + 6u, (ushort)(c.V1 & 0xFFFFu));
                }
                else
                {
                    psm.WriteU16(c.A0 + 6u, (ushort)(c.V1 & 0xFFFFu));
                    c.V0 = 1u;
                    goto label_2;
                }

                // A second probe is made 32 units ahead in the direction of the step's sign, with
                // y shifted by −36 for a positive step or +28 otherwise. The routine returns 1
                // only when bit 0x8000 of the new result word is set.
                if ((int)(c.A2) > (int)(0u))
                {
                    c.S0 = c.S0 + 32u;
                    c.A1 = c.A1 - 36u;
                }
                else
                {
                    c.S0 = c.S0 - 32u;
                    c.A1 = c.A1 + 28u;
                }

                c.A0 = c.S0;
                c.A2 = c.SP + 16u;
                c.V0 = 2147745792u;
                c.V0 = psm.ReadU32(c.V0 - 14404u);
                c.A3 = 0u;
                c.RA = 2149316492u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = psm.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 0x8000u;
                c.V0 = (uint)(0u < c.V0 ? 1 : 0);
            }

        label_2:
            c.RA = psm.ReadU32(c.SP + 60u);
            c.S0 = psm.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_ApproachTarget(CpuContext c, IMemory m)
        {
            var psm = (PSMemory)m;
            c.SP = c.SP - 16u;
            // A0 points to a signed halfword holding the current value. A1 is the target and A2
            // the step, both taken as signed 16-bit values.
            c.A3 = (uint)(short)psm.ReadU16(c.A0);
            c.T1 = c.A1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V1 = c.A3 - c.A1;
            // When the distance |current − target| is below the step, the current value snaps to
            // the target and the routine returns 1. For example, 30 toward 40 with step 16 snaps
            // to 40.
            if ((int)(c.V1) < (int)(0u))
            {
                c.V1 = 0u - c.V1;
            }

            c.V1 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
            if (c.V1 == 0u)
            {
                c.T0 = c.A3;
            }
            else
            {
                c.T0 = c.A3;
                psm.WriteU16(c.A0, (ushort)(c.T1 & 0xFFFFu));
                c.V0 = 1u;
                goto label_2;
            }

            // Otherwise the value moves one step toward the target and the routine returns 0.
            // Moving from 100 toward 40 with step 16 gives 84. The value is re-read before the
            // upward test, so a value that was just lowered is not raised again in the same call.
            c.V0 = (uint)((int)(c.A1) < (int)(c.A3) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.T0 - c.A2;
            }
            else
            {
                c.V0 = c.T0 - c.A2;
                psm.WriteU16(c.A0, (ushort)(c.V0 & 0xFFFFu));
            }

            c.V0 = (uint)(short)psm.ReadU16(c.A0);
            c.V1 = c.V0;
            c.V0 = (uint)((int)(c.V0) < (int)(c.A1) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.A2 + c.V1;
            }
            else
            {
                c.V0 = c.A2 + c.V1;
                psm.WriteU16(c.A0, (ushort)(c.V0 & 0xFFFFu));
            }

            c.V0 = 0u;
        label_2:
            c.SP = c.SP + 16u;
            return;
        }

        // func_801BF830 @ 0x801BF830
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BF830_rdai(CpuContext c, IMemory m)
        {
            var psm = (PSMemory)m;
            // S2 holds the entity pointer for the whole routine. S0–S4 and RA are saved in a
            // 40-byte frame.
            c.SP = c.SP - 40u;
            psm.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            psm.WriteU32(c.SP + 36u, c.RA);
            psm.WriteU32(c.SP + 32u, c.S4);
            psm.WriteU32(c.SP + 28u, c.S3);
            psm.WriteU32(c.SP + 20u, c.S1);
            psm.WriteU32(c.SP + 16u, c.S0);
            // The state is the halfword at +44. When it is nonzero and not 3, and +790 is not 28,
            // the fixed routine is called with A0 = 3. The state is then re-read, so the dispatch
            // below acts on whatever value that call left.
            c.A0 = psm.ReadU16(c.S2 + 44u);
            if (c.A0 == 0u)
            {
                c.V0 = 28u;
            }
            else
            {
                c.V0 = 28u;
                c.V1 = psm.ReadU16(c.S2 + 790u);
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = 2u;
                        goto label_4;
                    }

                    c.V0 = 2u;
                    c.A0 = 3u;
                    c.RA = 2149316736u;
                    Dispatcher.Call(c, m, 2149287556u);
                    c.A0 = psm.ReadU16(c.S2 + 44u);
                }
            }

            c.V0 = 2u;
        // Branches on the state: 0 goes to setup, 1 and 2 to the two movement phases, 3 to
        // teardown and 255 to the adjust screen. Any other value returns with nothing done.
        label_4:
            if (c.A0 == c.V0)
            {
                c.V0 = (uint)((int)(c.A0) < (int)(3u) ? 1 : 0);
                goto label_8;
            }

            c.V0 = (uint)((int)(c.A0) < (int)(3u) ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.A0 == 0u)
                {
                    c.V0 = 1u;
                    goto label_5;
                }

                c.V0 = 1u;
                if (c.A0 != c.V0)
                {
                    goto label_10;
                }

                goto label_7;
            }

            c.V0 = 3u;
            if (c.A0 == c.V0)
            {
                c.V0 = 255u;
                goto label_6;
            }

            c.V0 = 255u;
            if (c.A0 != c.V0)
            {
                goto label_10;
            }

            goto label_16;
        label_5:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2156u;
            c.S0 = c.S2 + 188u;
            c.RA = 2149316828u;
            RDAI_InitializeEntity(c, m);
            c.S1 = 0u;
        label_3:
            Interrupts.Poll(c, m);
            c.A0 = 31u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149316848u;
            RDAI_CreateEntityFromEntity(c, m);
            psm.WriteU16(c.S0 + 48u, (ushort)(c.S1 & 0xFFFFu));
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)(c.S1) < (int)(3u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto label_9;
            }

            c.S0 = c.S0 + 188u;
            goto label_3;
        label_9:
            c.S0 = c.S0 + 188u;
            c.A0 = 28u;
            c.A1 = c.S2;
            c.A2 = c.A1 + 752u;
            c.RA = 2149316884u;
            RDAI_CreateEntityFromEntity(c, m);
            goto label_11;
        label_7:
            c.V0 = psm.ReadU16(c.S2 + 46u);
            if (c.V0 != 0u)
            {
                c.V1 = 128u;
            }
            else
            {
                c.V1 = 128u;
                c.V0 = psm.ReadU16(c.S2 + 46u);
                psm.WriteU16(c.S2 + 128u, (ushort)(c.V1 & 0xFFFFu));
                c.V0 = c.V0 + 1u;
                psm.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
            }

            // Byte +132 chooses the direction. When it is zero, the speed word +8 rises by 1024
            // per call, capped at 49152; for example, 48640 becomes 49152 rather than 49664.
            // Otherwise it falls by 1024, floored at 0xFFFF4000 (−49152).
            c.V0 = psm.ReadU8(c.S2 + 132u);
            if (c.V0 != 0u)
            {
                c.V1 = 4294901760u;
            }
            else
            {
                c.V1 = 4294901760u;
                c.V0 = psm.ReadU32(c.S2 + 8u);
                c.V1 = 49152u;
                c.V0 = c.V0 + 1024u;
                psm.WriteU32(c.S2 + 8u, c.V0);
                c.V0 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
                goto label_13;
            }

            c.V0 = psm.ReadU32(c.S2 + 8u);
            c.V1 = c.V1 | 16384u;
            c.V0 = c.V0 - 1024u;
            psm.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
        label_13:
            if (c.V0 != 0u)
            {
                psm.WriteU32(c.S2 + 8u, c.V1);
            }

            // Animates the entity and runs the movement probe. The 1898 sound plays only when the
            // low three bits of a fixed global word are zero.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6324u;
            c.A1 = c.S2;
            c.RA = 2149317012u;
            RDAI_AnimateEntity(c, m);
            c.RA = 2149317020u;
            func_801BF6B4(c, m);
            c.V0 = 2147745792u;
            c.V0 = psm.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 0x7u;
            if (c.V0 == 0u)
            {
                c.A0 = 1898u;
                c.RA = 2149317052u;
                RDAI_PlaySfxPositional(c, m);
            }

            // Decrements the +128 countdown and tests only its low 16 bits. When they reach zero,
            // the fixed routine is called with A0 = 2.
            c.V0 = psm.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            psm.WriteU16(c.S2 + 128u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                goto label_10;
            }

            c.A0 = 2u;
            c.RA = 2149317088u;
            Dispatcher.Call(c, m, 2149287556u);
            goto label_10;
        label_8:
            c.V1 = psm.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)(c.V1) < (int)(2u) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)(c.V1) < (int)(2u) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto label_10;
                    }
                }
                else
                {
                    if (c.V1 != c.A0)
                    {
                        goto label_10;
                    }

                    goto label_12;
                }

                c.RA = 2149317160u;
                func_801BF6B4(c, m);
                // Each call removes speed >> 8 (an arithmetic shift) from the speed, so 49152
                // becomes 48960. Once |speed| is 32767 or less, the speed is zeroed, direction
                // byte +132 flips and the sub-step advances.
                c.V0 = psm.ReadU32(c.S2 + 8u);
                c.V1 = (uint)((int)(c.V0) >> 8);
                c.V0 = c.V0 - c.V1;
                psm.WriteU32(c.S2 + 8u, c.V0);
                if ((int)(c.V0) < (int)(0u))
                {
                    c.V0 = 0u - c.V0;
                }

                c.V1 = 32767u;
                c.V1 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
                if (c.V1 != 0u)
                {
                    goto label_10;
                }

                c.V1 = psm.ReadU16(c.S2 + 46u);
                c.V0 = psm.ReadU8(c.S2 + 132u);
                psm.WriteU32(c.S2 + 8u, 0u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 ^ 1u;
                psm.WriteU8(c.S2 + 132u, (byte)(c.V0 & 0xFFu));
                psm.WriteU16(c.S2 + 46u, (ushort)(c.V1 & 0xFFFFu));
                goto label_10;
            label_12:
                c.V0 = psm.ReadU8(c.S2 + 132u);
                if (c.V0 != 0u)
                {
                    c.V1 = 4294901760u;
                }
                else
                {
                    c.V1 = 4294901760u;
                    c.V0 = psm.ReadU32(c.S2 + 8u);
                    c.V1 = 49152u;
                    c.V0 = c.V0 + 1024u;
                    psm.WriteU32(c.S2 + 8u, c.V0);
                    c.V0 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
                    goto label_14;
                }

                c.V0 = psm.ReadU32(c.S2 + 8u);
                c.V1 = c.V1 | 16384u;
                c.V0 = c.V0 - 1024u;
                psm.WriteU32(c.S2 + 8u, c.V0);
                c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
            label_14:
                if (c.V0 != 0u)
                {
                    psm.WriteU32(c.S2 + 8u, c.V1);
                }
            }

            // Runs the probe, then animates with one of two tables chosen by the direction byte.
            // The animation result is kept in V1.
            c.RA = 2149317320u;
            func_801BF6B4(c, m);
            c.V0 = psm.ReadU8(c.S2 + 132u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6332u;
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6344u;
            }

            c.A1 = c.S2;
            c.RA = 2149317356u;
            RDAI_AnimateEntity(c, m);
            c.V1 = c.V0;
            c.V0 = psm.ReadU16(c.S2 + 80u);
            // When halfword +80 is at least 3 (unsigned), the sub-step is set to 2. A zero
            // animation result calls the fixed routine with A0 = 1.
            c.V0 = (uint)(c.V0 < (uint)(3u) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                psm.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
            }

            if (c.V1 != 0u)
            {
                goto label_10;
            }

        label_11:
            c.A0 = 1u;
            c.RA = 2149317400u;
            Dispatcher.Call(c, m, 2149287556u);
            goto label_10;
        label_6:
            c.A0 = 1738u;
            c.RA = 2149317416u;
            RDAI_PlaySfxPositional(c, m);
            c.S1 = 0u;
            c.S4 = 7u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 10152u;
        label_15:
            Interrupts.Poll(c, m);
            if (c.S1 == c.S4)
            {
                c.A0 = c.S3;
                goto label_17;
            }

            c.A0 = c.S3;
            c.A1 = c.S3 + 6016u;
            c.RA = 2149317448u;
            RDAI_AllocEntity(c, m);
            c.S0 = c.V0;
            // A failed allocation (zero) skips that index without creating anything. Each kind-33
            // child that is created gets S1 + 1 in +48, so the values run 1–7 and 9.
            if (c.S0 == 0u)
            {
                c.A0 = 33u;
                goto label_17;
            }

            c.A0 = 33u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149317472u;
            RDAI_CreateEntityFromEntity(c, m);
            c.V0 = c.S1 + 1u;
            psm.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFFu));
        label_17:
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)(c.S1) < (int)(9u) ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto label_15;
            }

            // After the loop, the entity is passed to a fixed routine and then destroyed. This is
            // the only branch that removes the entity.
            c.A0 = c.S2;
            c.RA = 2149317504u;
            Dispatcher.Call(c, m, 2149284652u);
            c.A0 = c.S2;
            c.RA = 2149317512u;
            DestroyEntity_rdai(c, m);
            goto label_10;
        label_16:
            c.A1 = (uint)(short)psm.ReadU16(c.S2 + 86u);
            c.A0 = 2149253120u;
            c.A0 = c.A0 + 4568u;
            c.RA = 2149317540u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            // Bit 0x80 of a halfword at a fixed address raises +86 once per press. Bit 0 of +48
            // latches the press, so holding the bit changes nothing further until the bit clears
            // and the latch resets.
            c.V0 = psm.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 0x80u;
            if (c.V0 != 0u)
            {
                c.V0 = psm.ReadU16(c.S2 + 48u);
                if (c.V0 != 0u)
                {
                    goto label_10;
                }

                c.V0 = psm.ReadU16(c.S2 + 86u);
                c.V1 = psm.ReadU16(c.S2 + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                psm.WriteU16(c.S2 + 86u, (ushort)(c.V0 & 0xFFFFu));
                psm.WriteU16(c.S2 + 48u, (ushort)(c.V1 & 0xFFFFu));
            }
            else
            {
                psm.WriteU16(c.S2 + 48u, (ushort)0);
            }

            // Bit 0x20 lowers +86 in the same one-shot way, using +46 as its latch.
            c.V0 = 2148073472u;
            c.V0 = psm.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 != 0u)
            {
                c.V0 = psm.ReadU16(c.S2 + 46u);
                if (c.V0 == 0u)
                {
                    c.V0 = psm.ReadU16(c.S2 + 86u);
                    c.V1 = psm.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    psm.WriteU16(c.S2 + 86u, (ushort)(c.V0 & 0xFFFFu));
                    psm.WriteU16(c.S2 + 46u, (ushort)(c.V1 & 0xFFFFu));
                }
            }
            else
            {
                psm.WriteU16(c.S2 + 46u, (ushort)0);
            }

        label_10:
            c.RA = psm.ReadU32(c.SP + 36u);
            c.S4 = psm.ReadU32(c.SP + 32u);
            c.S3 = psm.ReadU32(c.SP + 28u);
            c.S2 = psm.ReadU32(c.SP + 24u);
            c.S1 = psm.ReadU32(c.SP + 20u);
            c.S0 = psm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
        }
    }
}
