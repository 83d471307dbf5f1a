using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_top {
        /// <summary>
        /// Runs one frame of a scripted object whose entity is passed in A0, with the step halfword
        /// at entity+44 choosing the handler. A2 is the sum of the halfwords at 0x800733DA and
        /// 0x8007308E, taken before any handler runs. Every handler but step 5 writes 1 to the word
        /// at 0x80072EFC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801AD11C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A1 = c.A0;
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 12420u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 13272u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.A1 + 44u);
            c.A2 = c.V0;
            // The compare is unsigned on a zero-extended halfword, so any step from 6 up skips the
            // table and only unwinds.
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                // The table index is step × 4, so step 3 reads the word 12 bytes past the table
                // base. Each entry is a guest code address matched to a label.
                c.V0 = a.ReadU32(c.At - 30160u);
                switch (c.V0) {
                case 2149241208u: goto L_801AD178;
                case 2149241268u: goto L_801AD1B4;
                case 2149241320u: goto L_801AD1E8;
                case 2149241392u: goto L_801AD230;
                case 2149241540u: goto L_801AD2C4;
                case 2149241572u: goto L_801AD2E4;
                case 2149241940u: goto L_801AD454;
                case 2149241996u: goto L_801AD48C;
                case 2149242036u: goto L_801AD4B4;
                case 2149242216u: goto L_801AD568;
                case 2149242280u: goto L_801AD5A8;
                case 2149242332u: goto L_801AD5DC;
                case 2149242392u: goto L_801AD618;
                // An entry that matches no label runs through the dispatcher, and this method
                // returns at once without the epilogue, so SP and RA are left as the dispatched
                // code leaves them.
                default: Dispatcher.Call(c, m, c.V0); return;
                }
            L_801AD178:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2500u;
                c.RA = 2149241224u;
                InitializeEntity_top(c, m);
                c.V0 = 1u;
                c.At = 2147745792u;
                // Step 0 clears this word and sets the one at 0x80097400. Step 5 reverses both.
                a.WriteU32(c.At - 14152u, 0);
                c.At = 2148073472u;
                a.WriteU32(c.At + 29696u, c.V0);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, 0);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028u, c.V0);
                goto L_Return;
            L_801AD1B4:
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 15088u);
                c.V0 = c.V0 & 64u;
                // When bit 64 is clear, only the 0x80072EFC flag is written. 8192 reaches
                // 0x80072EF4, and the step advances, only when the bit is set.
                if (c.V0 == 0) {
                    c.V0 = 8192u;
                    goto L_SetFlag;
                }
                c.V0 = 8192u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, c.V0);
                c.V0 = a.ReadU16(c.A1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                goto L_SetFlag;
            L_801AD1E8:
                c.V0 = 1u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028u, c.V0);
                c.V0 = 896u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, 0);
                // This reads 0x8007308E, the same halfword added into A2 at entry. The store below
                // therefore makes that sum exactly 896 on the next call, provided the halfword is
                // unchanged. With 100 there, 796 is stored.
                c.A0 = a.ReadU16(c.A0 + 10u);
                c.V1 = 2149318656u;
                c.V1 = a.ReadU32(c.V1 - 15088u);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 32u;
                if (c.V1 == 0) {
                    // The store happens whether or not bit 32 is set. The bit only decides whether
                    // the step advances.
                    a.WriteU16(c.A3 + 2u, (ushort)c.V0);
                    goto L_Return;
                }
                a.WriteU16(c.A3 + 2u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                goto L_Return;
            L_801AD230:
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 12020u;
                c.V0 = 32768u;
                a.WriteU32(c.A0, c.V0);
                c.V0 = 1u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028u, c.V0);
                // Only the low 16 bits of A2 count, read as signed. A sum of 40000 becomes -25536
                // and passes both the 624 and 321 tests.
                c.V0 = c.A2 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 624 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 32832u;
                    goto L_Return;
                }
                c.V0 = 32832u;
                a.WriteU32(c.A0, c.V0);
                // Below 321 the word is cleared again and the step advances. Between 321 and 623
                // it stays 32832.
                c.V0 = (uint)((int)c.V1 < 321 ? 1 : 0);
                if (c.V0 != 0) {
                    a.WriteU32(c.A0, 0);
                    c.V0 = a.ReadU16(c.A1 + 44u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                }
                // This check runs only when A2 is below 624. It advances two more steps when the
                // word at 0x80097C0C equals 25 and bit 0 of 0x80072F20 is set. Between 321 and 623
                // that takes step 3 to 5. Below 321 both increments land in one call and step 3
                // becomes 6, which the range test at entry treats as finished, so step 5's
                // teardown is skipped.
                c.V1 = 2148073472u;
                c.V1 = a.ReadU32(c.V1 + 31756u);
                c.V0 = 25u;
                if (c.V1 != c.V0) {
                    goto L_Return;
                }
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12064u);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto L_Return;
                }
                c.V0 = a.ReadU16(c.A1 + 44u);
                c.V0 = c.V0 + 2u;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                goto L_Return;
            L_801AD2C4:
                c.V0 = 4096u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, c.V0);
            L_SetFlag:
                c.V0 = 1u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028u, c.V0);
                goto L_Return;
            L_801AD2E4:
                c.A0 = 2148073472u;
                c.A0 = c.A0 + 29696u;
                c.V1 = a.ReadU32(c.A0 + 0u);
                c.V0 = 1u;
                c.At = 2147745792u;
                a.WriteU32(c.At - 14152u, c.V0);
                if (c.V1 != 0u) {
                    a.WriteU32(c.A0 + 0u, 0u);
                }
                // A0 was reused as a base pointer, so the entity is copied back from A1 for
                // DestroyEntity_top.
                c.A0 = c.A1;
                c.RA = 2149241616u;
                DestroyEntity_top(c, m);
            }
        L_Return:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        // The blocks below repeat the step handlers of func_us_801AD400. They take the entity from
        // S0 and unwind a 32-byte frame with RA at SP+24, S1 at SP+20 and S0 at SP+16, as that
        // method lays it out.
        L_801AD454:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2500u;
            c.RA = 2149241956u;
            InitializeEntity_top(c, m);
            c.V0 = 4294934532u;
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 70u;
            a.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = 520u;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 86u, (ushort)0);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            goto L_801AD618;
        L_801AD48C:
            c.V0 = 2149318656u;
            c.V0 = a.ReadU32(c.V0 - 15088u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0) {
                c.V0 = 4294836224u;
                goto L_801AD618;
            }
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 32768u;
            a.WriteU32(c.S0 + 8u, c.V0);
            c.A0 = 2u;
            goto L_SetStep;
        L_801AD4B4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3568u;
            c.A1 = c.S0;
            c.RA = 2149242052u;
            AnimateEntity_top(c, m);
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                c.V1 = a.ReadU16(c.S0 + 80u);
                if (c.V1 == c.V0) {
                    c.V0 = 7u;
                } else {
                    c.V0 = 7u;
                    if (c.V1 != c.V0) {
                        goto L_Move;
                    }
                }
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.V0 = c.V1 - 120u;
                if ((int)c.V0 >= 0) {
                    c.A2 = (uint)((int)c.V0 >> 4);
                } else {
                    c.A2 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 - 105u;
                    c.A2 = (uint)((int)c.V0 >> 4);
                }
                c.V0 = (uint)((int)c.A2 < -8 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
                    c.A2 = 4294967288u;
                    c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
                }
                if (c.V0 != 0) {
                    c.A0 = 1612u;
                } else {
                    c.A0 = 1612u;
                    c.A2 = 8u;
                }
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14248u);
                c.A1 = 80u;
                c.RA = 2149242168u;
                Dispatcher.Call(c, m, c.V0);
            }
        L_Move:
            c.RA = 2149242176u;
            MoveEntity_top(c, m);
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 960 ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = 12u;
                goto L_801AD618;
            }
            c.V1 = 12u;
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 86u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_801AD618;
        L_801AD568:
            c.V0 = 2149318656u;
            c.V0 = a.ReadU32(c.V0 - 15088u);
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0) {
                c.V1 = 4294901760u;
                goto L_801AD618;
            }
            c.V1 = 4294901760u;
            c.V1 = c.V1 | 16384u;
            c.A0 = 4u;
            c.V0 = 4294934533u;
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 72u;
            a.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = 44u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            a.WriteU32(c.S0 + 8u, c.V1);
            goto L_SetStep;
        L_801AD5A8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3596u;
            c.A1 = c.S0;
            c.RA = 2149242296u;
            AnimateEntity_top(c, m);
            c.RA = 2149242304u;
            MoveEntity_top(c, m);
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 848 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = 5u;
                goto L_801AD618;
            }
            c.A0 = 5u;
            goto L_SetStep;
        L_801AD5DC:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3588u;
            c.A1 = c.S0;
            c.RA = 2149242348u;
            AnimateEntity_top(c, m);
            if (c.V0 != 0) {
                c.A0 = 6u;
                goto L_801AD618;
            }
            c.A0 = 6u;
            c.V0 = 4294934532u;
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 12u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 70u;
            a.WriteU16(c.S0 + 90u, (ushort)c.V0);
            a.WriteU16(c.S0 + 20u, (ushort)0);
        L_SetStep:
            c.RA = 2149242392u;
            SetStep_top(c, m);
        L_801AD618:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs three states from entity+44. Step 0 initialises the object with +86 = 17. Step 1
        /// waits for bit 4 of the word at 0x801AC510 and then sets +86 to 18. Step 2 waits for bit
        /// 8 and sets +86 back to 17. Each wait advances the step by one, and step 3 and above
        /// return unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801AD320(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_Return;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L_Return;
                    }
                    goto L_Step2;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2500u;
                c.RA = 2149241724u;
                InitializeEntity_top(c, m);
                // Only the low 16 bits are stored, so this writes 32770.
                c.V0 = 4294934530u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 17u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = 15u;
                a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 33328u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                goto L_Return;
            }
            c.V0 = 2149318656u;
            c.V0 = a.ReadU32(c.V0 - 15088u);
            c.V0 = c.V0 & 4u;
            if (c.V0 == 0) {
                c.V1 = 18u;
                goto L_Return;
            }
            c.V1 = 18u;
            // The step is reread so the shared tail can add one to it.
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 86u, (ushort)c.V1);
            goto L_NextStep;
        L_Step2:
            c.V0 = 2149318656u;
            c.V0 = a.ReadU32(c.V0 - 15088u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0) {
                c.V1 = 17u;
                goto L_Return;
            }
            c.V1 = 17u;
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 86u, (ushort)c.V1);
        L_NextStep:
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L_Return:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Steps an object through states 0 to 6 held at entity+44. Step 6 and anything from 7 up
        /// only unwind. S1 is the halfword at entity+2 plus the one at 0x8007308E, taken on entry
        /// before MoveEntity_top runs, so the thresholds below see the value from before this
        /// frame's move.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801AD400(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.S1 = c.V0;
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                // This table starts 24 bytes after func_us_801AD11C's, straight after its six
                // entries.
                c.V0 = a.ReadU32(c.At - 30136u);
                switch (c.V0) {
                case 2149241940u: goto L_801AD454;
                case 2149241996u: goto L_801AD48C;
                case 2149242036u: goto L_801AD4B4;
                case 2149242216u: goto L_801AD568;
                case 2149242280u: goto L_801AD5A8;
                case 2149242332u: goto L_801AD5DC;
                case 2149242392u: goto L_801AD618;
                default: Dispatcher.Call(c, m, c.V0); return;
                }
            L_801AD454:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2500u;
                c.RA = 2149241956u;
                InitializeEntity_top(c, m);
                c.V0 = 4294934532u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 70u;
                a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 520u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)0);
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                goto L_801AD618;
            L_801AD48C:
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 15088u);
                c.V0 = c.V0 & 16u;
                if (c.V0 == 0) {
                    c.V0 = 4294836224u;
                    goto L_801AD618;
                }
                c.V0 = 4294836224u;
                // This stores 0xFFFE8000, which is -98304 as a signed word.
                c.V0 = c.V0 | 32768u;
                a.WriteU32(c.S0 + 8u, c.V0);
                c.A0 = 2u;
                goto L_SetStep;
            L_801AD4B4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3568u;
                c.A1 = c.S0;
                c.RA = 2149242052u;
                AnimateEntity_top(c, m);
                // V0 is AnimateEntity_top's return value. The call below is made only when bit 128
                // is set and the halfword at entity+80 is 3 or 7.
                c.V0 = c.V0 & 128u;
                if (c.V0 == 0) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    c.V1 = a.ReadU16(c.S0 + 80u);
                    if (c.V1 == c.V0) {
                        c.V0 = 7u;
                    } else {
                        c.V0 = 7u;
                        if (c.V1 != c.V0) {
                            goto L_Move;
                        }
                    }
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V1 - 120u;
                    // Arithmetic shift rounds toward minus infinity, so negatives add 15 first (x
                    // - 105 instead of x - 120), which makes this a division by 16 truncated
                    // toward zero. For x = 100, x - 120 is -20, and -5 >> 4 gives -1, where -20 >>
                    // 4 would give -2.
                    if ((int)c.V0 >= 0) {
                        c.A2 = (uint)((int)c.V0 >> 4);
                    } else {
                        c.A2 = (uint)((int)c.V0 >> 4);
                        c.V0 = c.V1 - 105u;
                        c.A2 = (uint)((int)c.V0 >> 4);
                    }
                    // The quotient is clamped to -8..8. For x = 300, 180 >> 4 = 11, which is
                    // stored as 8.
                    c.V0 = (uint)((int)c.A2 < -8 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
                        c.A2 = 4294967288u;
                        c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
                    }
                    if (c.V0 != 0) {
                        c.A0 = 1612u;
                    } else {
                        c.A0 = 1612u;
                        c.A2 = 8u;
                    }
                    c.V0 = 2147745792u;
                    // The target is the address held in the word at 0x8003C858, called with 1612
                    // in A0, 80 in A1 and the clamped value in A2.
                    c.V0 = a.ReadU32(c.V0 - 14248u);
                    c.A1 = 80u;
                    c.RA = 2149242168u;
                    Dispatcher.Call(c, m, c.V0);
                }
            L_Move:
                c.RA = 2149242176u;
                MoveEntity_top(c, m);
                c.V0 = c.S1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Below 960, +86 becomes 12 and the step moves to 3 by a direct write, without
                // SetStep_top.
                c.V0 = (uint)((int)c.V0 < 960 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V1 = 12u;
                    goto L_801AD618;
                }
                c.V1 = 12u;
                c.V0 = a.ReadU16(c.S0 + 44u);
                a.WriteU16(c.S0 + 86u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L_801AD618;
            L_801AD568:
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 15088u);
                c.V0 = c.V0 & 128u;
                if (c.V0 == 0) {
                    c.V1 = 4294901760u;
                    goto L_801AD618;
                }
                c.V1 = 4294901760u;
                // This yields 0xFFFF4000, which is -49152 as a signed word. All fields are written
                // before SetStep_top moves to step 4.
                c.V1 = c.V1 | 16384u;
                c.A0 = 4u;
                c.V0 = 4294934533u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 72u;
                a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 44u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                a.WriteU32(c.S0 + 8u, c.V1);
                goto L_SetStep;
            L_801AD5A8:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3596u;
                c.A1 = c.S0;
                c.RA = 2149242296u;
                AnimateEntity_top(c, m);
                c.RA = 2149242304u;
                MoveEntity_top(c, m);
                c.V0 = c.S1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Step 4 leaves for step 5 once the entry sum drops below 848. Until then it only
                // animates and moves.
                c.V0 = (uint)((int)c.V0 < 848 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = 5u;
                    goto L_801AD618;
                }
                c.A0 = 5u;
                goto L_SetStep;
            L_801AD5DC:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3588u;
                c.A1 = c.S0;
                c.RA = 2149242348u;
                AnimateEntity_top(c, m);
                // A nonzero result keeps the object in step 5. Zero resets +84, +86, +90 and +20
                // and moves to step 6, which does nothing further.
                if (c.V0 != 0) {
                    c.A0 = 6u;
                    goto L_801AD618;
                }
                c.A0 = 6u;
                c.V0 = 4294934532u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 12u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = 70u;
                a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                a.WriteU16(c.S0 + 20u, (ushort)0);
            L_SetStep:
                c.RA = 2149242392u;
                SetStep_top(c, m);
            }
        L_801AD618:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2148073472u;
            c.V1 = a.ReadU32(c.V1 + 30904u);
            // These compute seed × 0x01010101 + 1 modulo 2^32 and return the top byte, 0..255, in
            // V0. Seed 0 gives 1 and returns 0. Seed 1 gives 0x01010102 and returns 1.
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.At = 2148073472u;
            a.WriteU32(c.At + 30904u, c.V0);
            c.V0 = c.V0 >> 24;
        }

#if false // Left out of the build (see README): needs Update_top_Impl, which nothing defines
        /// <summary>
        /// Runs the widescreen hook before the stage update. When the hook returns false, the
        /// update is skipped for that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_top(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
            Update_top_Impl(c, m);
        }
#endif
    }
}
