/*
 * Runs one call of a per-entity state machine, working on guest CPU registers held in CpuContext
 * and on guest memory through PSMemory. The halfword at +44 of the entity is the step. Small steps
 * pick an entry from a table, and the switch maps each known entry to a local label. Most labels
 * write entity fields, call helper routines in a fixed order, and either leave through a shared
 * exit that restores S0, RA and SP or jump into a common draw stage. Fields written in one step,
 * and two stack words set just before the draw stage, are what later steps read, so the order of
 * steps matters.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static unsafe partial class SoTN_no0 {
        /// <summary>
        /// Entry point. A0 must hold the entity base on entry. Results are left in guest memory and
        /// registers, and nothing is returned in C#.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D4AA4_no0(CpuContext c, IMemory m) {
        // This cast throws InvalidCastException if the IMemory passed in is not a PSMemory.
        var mem = (PSMemory)m;
        // Scratch value for 64-bit multiply results and for a byte counter that is incremented and
        // then stored.
        ulong t;
            // Reserves 24 stack bytes and saves S0 at +16 and RA at +20. L_801D5EBC reads both
            // back and releases the frame.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            // S0 keeps the entity base for the first group of branches. Negative offsets reach
            // memory that lies before the entity.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            // The halfword at -732 is copied into +20 on every call, before the step is checked.
            c.V0 = mem.ReadU16(c.S0 - 732);
            c.V1 = mem.ReadU16(c.S0 + 44);
            mem.WriteU16(c.S0 + 20, (UInt16)c.V0);
            // The step is compared unsigned. A step of 5 or more goes straight to the exit, so
            // only +20 changes.
            c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_801D5EBC;
            } else {
                // The step times 4 selects a 32-bit entry. For example, step 3 reads the word 12
                // bytes past the table start.
                c.V0 = c.V1 << 2;
                c.At = 2149318656;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 5772);
                // Each case constant is a recognised entry and jumps to its label. Any other value
                // goes to Dispatcher.Call.
                switch (c.V0) {
                    case 2149403364:
                        goto L_801D4C94;
                    case 2149403596:
                        goto L_801D5ED8;
                    case 2149403668:
                        goto L_801D5FB4;
                    case 2149403732:
                        goto L_801D5FF0;
                    case 2149403756:
                        goto L_801D57F4;
                    case 2149405844:
                        goto L_801D5A44;
                    case 2149406156:
                        goto L_801D5B70;
                    case 2149406180:
                        goto L_801D5D00;
                    case 2149406248:
                        goto L_801D5EC4;
                    case 2149406500:
                        goto L_801D6128;
                    case 2149406752:
                        goto L_801D6310;
                    case 2149406940:
                        goto L_801D6618;
                    case 2149406956:
                        goto L_801D66C8;
                    case 2149407076:
                        goto L_801D711C;
                    case 2149407096:
                        goto L_801D7144;
                    case 2149407144:
                        goto L_801D7288;
                    case 2149407632:
                        goto L_801D7BAC;
                    case 2149407736:
                        goto L_801D64C8;
                    default: goto L_Dispatch;
                }
            }
            // Hands the unmatched entry to Dispatcher.Call and returns at once, without going
            // through the shared exit.
            L_Dispatch:
            Dispatcher.Call(c, m, c.V0);
            return;
            // Setup step. After InitializeEntity, the halfword at +48 picks a variant. 0 sets
            // +36=178, +176=2048, +86=1, step 1, and bytes +70/+71=4. 1 sets +36=181, +86=4, step
            // 2. 2 sets +36=173, +86=9, step 3. 3 sets +36=174, +86=10, step 4. A negative value,
            // or 4 and above, leaves with only the defaults written.
            L_801D4C94:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2948;
            // RA is set to the value the callee sees as its return address. The same pattern comes
            // before every direct call below.
            c.RA = 2149403380;
            InitializeEntity_no0(c, m);
            c.V1 = mem.ReadU16(c.S0 + 48);
            // These defaults are written before the variant is chosen. They are +62=32766, +70=0
            // and +71=0. A value of 1 at +48 goes from the if arm to the block at L121.
            c.V0 = 32766;
            mem.WriteU16(c.S0 + 62, (UInt16)c.V0);
            c.V0 = 1;
            mem.WriteU8(c.S0 + 70, (byte)0);
            if (c.V1 == c.V0) {
                mem.WriteU8(c.S0 + 71, (byte)0);
            } else {
                mem.WriteU8(c.S0 + 71, (byte)0);
                // The compare is signed, so negative values also land here. Every negative value
                // then exits.
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 178;
                        goto L_801D4CE8;
                    }
                    c.V0 = 178;
                    goto L_801D5EBC;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L_801D4D64;
                }
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.V0 = 10;
                    goto L_801D4D90;
                }
                c.V0 = 10;
                goto L_801D5EBC;
                // Variant 0. It sets step 1 and 4 in both bytes +70 and +71.
                L_801D4CE8:
                c.V1 = 1;
                mem.WriteU16(c.S0 + 36, (UInt16)c.V0);
                c.V0 = 2048;
                mem.WriteU16(c.S0 + 176, (UInt16)c.V0);
                c.V0 = 4;
                mem.WriteU16(c.S0 + 86, (UInt16)c.V1);
                mem.WriteU16(c.S0 + 44, (UInt16)c.V1);
                mem.WriteU8(c.S0 + 70, (byte)c.V0);
                mem.WriteU8(c.S0 + 71, (byte)c.V0);
                goto L_801D5EBC;
            }
            // Variant 1, reached only when +48 equals 1.
            c.V0 = 181;
            mem.WriteU16(c.S0 + 36, (UInt16)c.V0);
            c.V0 = 4;
            mem.WriteU16(c.S0 + 86, (UInt16)c.V0);
            c.V0 = 2;
            mem.WriteU16(c.S0 + 44, (UInt16)c.V0);
            goto L_801D5EBC;
            // Variants 2 and 3 share L_801D4DA8. V1 carries the next step (3 or 4), and V0 carries
            // the byte at +25, which gets the bit with value 4 set.
            L_801D4D64:
            c.V0 = 9;
            mem.WriteU16(c.S0 + 86, (UInt16)c.V0);
            c.V0 = 173;
            mem.WriteU16(c.S0 + 36, (UInt16)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 25);
            c.V1 = 3;
            goto L_801D4DA8;
            L_801D4D90:
            mem.WriteU16(c.S0 + 86, (UInt16)c.V0);
            c.V0 = 174;
            mem.WriteU16(c.S0 + 36, (UInt16)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 25);
            c.V1 = 4;
            L_801D4DA8:
            mem.WriteU16(c.S0 + 44, (UInt16)c.V1);
            c.V0 = c.V0 | 4;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            goto L_801D5EBC;
            // The signed halfword at -102 decides the values. 18 gives +86=17 and +176=1536. Any
            // other value gives +86=1 and +176=2048.
            L_801D5ED8:
            c.V1 = (uint)(short)mem.ReadU16(c.S0 - 102);
            c.V0 = 18;
            if (c.V1 != c.V0) {
                c.A0 = c.S0 - 188;
            } else {
                c.A0 = c.S0 - 188;
                c.V0 = 17;
                mem.WriteU16(c.S0 + 86, (UInt16)c.V0);
                c.V0 = 1536;
                goto L_801D5F54;
            }
            c.V0 = 1;
            mem.WriteU16(c.S0 + 86, (UInt16)c.V0);
            c.V0 = 2048;
            L_801D5F54:
            mem.WriteU16(c.S0 + 176, (UInt16)c.V0);
            c.A1 = 14;
            // +176 is read back sign-extended, so func_801CD78C receives exactly the stored 1536
            // or 2048. It also gets A0=S0-188, A1=14 and A3=S0.
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 176);
            c.A3 = c.S0;
            c.RA = 2149403660;
            func_801CD78C_no0(c, m);
            goto L_801D5EBC;
            // The halfword at -1084 decides the values. Only 11 gives +86=19 and +36=181. 9 and
            // every other value meet at L_801D5FE4, which sets +86=4 and +36=179.
            L_801D5FB4:
            c.V1 = mem.ReadU16(c.S0 - 1084);
            c.V0 = 9;
            if (c.V1 == c.V0) {
                c.V0 = 11;
            } else {
                c.V0 = 11;
                if (c.V1 != c.V0) {
                    c.V0 = 4;
                    goto L_801D5FE4;
                }
                c.V0 = 4;
                c.V0 = 19;
                mem.WriteU16(c.S0 + 86, (UInt16)c.V0);
                c.V0 = 181;
                mem.WriteU16(c.S0 + 36, (UInt16)c.V0);
                goto L_801D5EBC;
            }
            c.V0 = 4;
            L_801D5FE4:
            mem.WriteU16(c.S0 + 86, (UInt16)c.V0);
            c.V0 = 179;
            mem.WriteU16(c.S0 + 36, (UInt16)c.V0);
            goto L_801D5EBC;
            // When -102 equals 18, +86 is cleared through L_801D6018. Otherwise +86 is set to 9.
            L_801D5FF0:
            c.V1 = (uint)(short)mem.ReadU16(c.S0 - 102);
            c.V0 = 18;
            if (c.V1 == c.V0) {
                c.V0 = 9;
                goto L_801D6018;
            }
            c.V0 = 9;
            mem.WriteU16(c.S0 + 86, (UInt16)c.V0);
            goto L_801D5EBC;
            // The halfword at -1460 sets +86 to 24 when it is 9, and to 10 otherwise. If -102 then
            // equals 18, +86 is overwritten with 0 through the shared label.
            L_801D57F4:
            c.V1 = mem.ReadU16(c.S0 - 1460);
            c.V0 = 9;
            if (c.V1 != c.V0) {
                c.V0 = 10;
            } else {
                c.V0 = 10;
                c.V0 = 24;
            }
            mem.WriteU16(c.S0 + 86, (UInt16)c.V0);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 - 102);
            c.V0 = 18;
            if (c.V1 != c.V0) {
                goto L_801D5EBC;
            }
            L_801D6018:
            mem.WriteU16(c.S0 + 86, (UInt16)0);
            // Shared exit. It restores RA and S0 from the frame and adds 24 back to SP.
            L_801D5EBC:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
            // From here on the branches address the entity through S1 and leave through
            // Dispatcher.Call with a fixed value. This step sets +86=7, +36=180 and bit 4 of +25,
            // then calls the function whose address is stored in a global word, with A0=4 and
            // A1=10.
            L_801D5A44:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2948;
            c.RA = 2149405860;
            InitializeEntity_no0(c, m);
            c.A0 = 4;
            c.V0 = 7;
            mem.WriteU16(c.S1 + 86, (UInt16)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 25);
            c.V1 = 180;
            mem.WriteU16(c.S1 + 36, (UInt16)c.V1);
            c.V0 = c.V0 | 4;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 10;
            c.RA = 2149405912;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from its low 16 bits. -1 means no index, so the entity
            // is destroyed and the method leaves.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.S1;
                c.RA = 2149405940;
                DestroyEntity_no0(c, m);
                Dispatcher.Call(c, m, 2149408280);
                return;
            }
            // ((A0*2+A0)*4+A0)*4 equals 52*A0, so the index selects a 52-byte record. For example,
            // index 3 gives offset 156 from the base.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // The index goes to +100 and the record address to +124. The bit with value 8388608 in
            // the word at +52 is set on both arms of the null check.
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            mem.WriteU32(c.S1 + 100, c.A0);
            mem.WriteU32(c.S1 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) {
                mem.WriteU32(c.S1 + 52, c.V0);
                goto L_801D64C8;
            }
            mem.WriteU32(c.S1 + 52, c.V0);
            // These constants stay the same for every record. Only S0 changes per pass.
            c.T4 = 19;
            c.T3 = 556;
            c.T1 = 104;
            c.T0 = 110;
            c.A3 = 72;
            c.A2 = 78;
            c.T2 = 128;
            mem.WriteU16(c.S0 + 26, (UInt16)c.T4);
            // Walks records chained through each record's first word, stopping when that word is
            // zero. Every record in the chain gets the same field values. Interrupts.Poll runs
            // once per record.
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 14, (UInt16)c.T3);
                mem.WriteU8(c.S0 + 36, (byte)c.T1);
                mem.WriteU8(c.S0 + 12, (byte)c.T1);
                mem.WriteU8(c.S0 + 48, (byte)c.T0);
                mem.WriteU8(c.S0 + 24, (byte)c.T0);
                mem.WriteU8(c.S0 + 25, (byte)c.A3);
                mem.WriteU8(c.S0 + 13, (byte)c.A3);
                mem.WriteU8(c.S0 + 49, (byte)c.A2);
                mem.WriteU8(c.S0 + 37, (byte)c.A2);
                mem.WriteU8(c.S0 + 31, (byte)0);
                c.V1 = mem.ReadU16(c.S1 + 2);
                c.V0 = 182;
                mem.WriteU16(c.S0 + 10, (UInt16)c.T2);
                mem.WriteU16(c.S0 + 38, (UInt16)c.V0);
                // The entity's +2 halfword is written at +8, next to 128 at +10. The 32-bit word
                // at +8 then holds both values and is copied to +20, +32 and +44, so all four
                // pairs start out equal.
                mem.WriteU16(c.S0 + 8, (UInt16)c.V1);
                c.V1 = mem.ReadU32(c.S0 + 8);
                c.A0 = mem.ReadU32(c.S0 + 8);
                c.A1 = mem.ReadU32(c.S0 + 8);
                c.V0 = 2;
                mem.WriteU16(c.S0 + 50, (UInt16)c.V0);
                mem.WriteU32(c.S0 + 20, c.V1);
                mem.WriteU32(c.S0 + 32, c.A0);
                mem.WriteU32(c.S0 + 44, c.A1);
                // +160 is overwritten on every pass, so after the loop it points at the last
                // record. L_801D5EC4 reads its +8 and +10.
                mem.WriteU32(c.S1 + 160, c.S0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0) {
                    goto L_801D64C8;
                }
                // The next record's +26 is written before the loop body writes its remaining
                // fields.
                mem.WriteU16(c.S0 + 26, (UInt16)c.T4);
            }
            // Both movement steps share the tail at L_801D5D84, which calls 5074, 5250, 51EC and
            // 5384. This one passes 256 to 4E94 and 256 to 5074. L_801D5D00 also calls 5250 first,
            // then passes 2048 and 512.
            L_801D5B70:
            c.RA = 2149406164;
            func_us_801D4E30_no0(c, m);
            c.A0 = 256;
            c.RA = 2149406172;
            func_us_801D4E94_no0(c, m);
            c.A0 = 256;
            goto L_801D5D84;
            L_801D5D00:
            c.RA = 2149406188;
            func_us_801D4E30_no0(c, m);
            c.RA = 2149406196;
            func_us_801D5250_no0(c, m);
            c.A0 = 2048;
            c.RA = 2149406204;
            func_us_801D4E94_no0(c, m);
            c.A0 = 512;
            L_801D5D84:
            c.RA = 2149406216;
            func_us_801D5074_no0(c, m);
            c.RA = 2149406224;
            func_us_801D5250_no0(c, m);
            c.RA = 2149406232;
            func_us_801D51EC_no0(c, m);
            c.RA = 2149406240;
            func_us_801D5384_no0(c, m);
            Dispatcher.Call(c, m, 2149408280);
            return;
            // S2 points at the block at +752. Position words sit at +752 and +756, and their
            // halfwords at +754 and +758 are used as coordinates. Velocity words sit at +760 and
            // +764.
            L_801D5EC4:
            c.S2 = c.S1 + 752;
            c.RA = 2149406256;
            func_us_801D4E30_no0(c, m);
            c.RA = 2149406264;
            func_us_801D4FCC_no0(c, m);
            c.RA = 2149406272;
            func_us_801D5250_no0(c, m);
            // Probe call through a global function pointer. A0 is the last record's +8, A1 is its
            // +10 plus 10, and A2 points at a stack buffer. The result is read back from bit 0 of
            // SP+16 and from the word at SP+40.
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.S0 = mem.ReadU32(c.S1 + 160);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.S5 = (uint)(short)mem.ReadU16(c.S0 + 8);
            c.S4 = (uint)(short)mem.ReadU16(c.S0 + 10);
            c.A0 = c.S5;
            c.A1 = c.S4 + 10;
            c.RA = 2149406312;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // Bit 0 clear means no contact. The halfword at +132 moves by 128, upward when +20 is
            // nonzero and downward when it is zero, and the step stays the same.
            if (c.V0 == 0) {
                c.V1 = 4294705152;
            } else {
                // Contact. +764 becomes -262144, S4 is raised by the word at SP+40, +760 becomes
                // -24576 when +20 is nonzero and 24576 otherwise, and counter +156 is cleared. Two
                // calls are made and the step becomes 13.
                c.V1 = 4294705152;
                c.V0 = mem.ReadU32(c.SP + 40);
                mem.WriteU32(c.S1 + 764, c.V1);
                c.V1 = mem.ReadU16(c.S1 + 20);
                if (c.V1 == 0) {
                    c.S4 = c.S4 + c.V0;
                } else {
                    c.S4 = c.S4 + c.V0;
                    c.V0 = 4294942720;
                    goto L_801D62F0;
                }
                c.V0 = 24576;
                L_801D62F0:
                mem.WriteU32(c.S1 + 760, c.V0);
                c.A0 = 1889;
                mem.WriteU8(c.S1 + 156, (byte)0);
                c.RA = 2149406384;
                Dispatcher.Call(c, m, 2149369432);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14400);
                c.A0 = 1;
                c.RA = 2149406404;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 13;
                mem.WriteU16(c.S1 + 44, (UInt16)c.V0);
                goto L_801D6348;
            }
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 128;
            } else {
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 128;
            }
            mem.WriteU16(c.S1 + 132, (UInt16)c.V0);
            // Both arms store S5 and S4 into +754 and +758. A halfword at +3926 of a globally
            // pointed structure is copied into +816.
            L_801D6348:
            mem.WriteU16(c.S2 + 2, (UInt16)c.S5);
            mem.WriteU16(c.S2 + 6, (UInt16)c.S4);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14328);
            c.V0 = mem.ReadU16(c.V0 + 3926);
            mem.WriteU16(c.S2 + 64, (UInt16)c.V0);
            c.RA = 2149406492;
            func_us_801D51EC_no0(c, m);
            Dispatcher.Call(c, m, 2149408280);
            return;
            // +752 gains +760 and +756 gains +764, using the value read before 16384 is added to
            // +764. The probe then runs at the new +754, and at +758 plus 10.
            L_801D6128:
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = mem.ReadU32(c.S1 + 752);
            c.V1 = mem.ReadU32(c.S1 + 760);
            c.A1 = mem.ReadU32(c.S1 + 764);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 752, c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 754);
            c.V0 = mem.ReadU32(c.S1 + 756);
            c.V1 = mem.ReadU32(c.S1 + 764);
            c.V0 = c.V0 + c.A1;
            mem.WriteU32(c.S1 + 756, c.V0);
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 758);
            c.V1 = c.V1 + 16384;
            mem.WriteU32(c.S1 + 764, c.V1);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 10;
            c.RA = 2149406580;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // On the first contact (+156 zero) the code adds SP+40 to +758, reverses and halves
            // +764, and sets the counter to 1. On a later contact it stores +758, sets -896=14 and
            // -894=0, moves to step 14, and clears the counter.
            if (c.V0 != 0) {
                c.A0 = 1889;
                c.RA = 2149406608;
                Dispatcher.Call(c, m, 2149369432);
                c.V0 = mem.ReadU16(c.S1 + 758);
                c.V1 = mem.ReadU16(c.SP + 40);
                c.A0 = mem.ReadU8(c.S1 + 156);
                c.V0 = c.V0 + c.V1;
                if (c.A0 != 0) {
                    mem.WriteU16(c.S1 + 758, (UInt16)c.V0);
                } else {
                    mem.WriteU16(c.S1 + 758, (UInt16)c.V0);
                    c.V0 = mem.ReadU8(c.S1 + 156);
                    c.V1 = mem.ReadU32(c.S1 + 764);
                    t = (ulong)c.V0 + 1;
                    // The sign bit is added before the arithmetic shift, so halving rounds toward
                    // zero. For example, 196608 becomes -196608 and then -98304. Likewise 3
                    // becomes -3, then -2 after the add, then -1 after the shift.
                    c.V1 = (uint)(-c.V1);
                    c.A0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    mem.WriteU32(c.S1 + 764, c.V1);
                    c.V0 = (uint)t;
                    mem.WriteU8(c.S1 + 156, (byte)c.V0);
                    goto L_801D66B8;
                }
                c.V0 = 14;
                mem.WriteU16(c.S1 - 894, (UInt16)0);
                mem.WriteU16(c.S1 - 896, (UInt16)c.V0);
                mem.WriteU16(c.S1 + 44, (UInt16)c.V0);
                mem.WriteU8(c.S1 + 156, (byte)0);
            }
            L_801D66B8:
            c.RA = 2149406700;
            func_us_801D4E30_no0(c, m);
            c.V0 = mem.ReadU8(c.S1 + 156);
            // 5074 receives 384 once the counter is nonzero, and 0 before the first bounce.
            if (c.V0 == 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                c.A0 = 384;
            }
            c.RA = 2149406728;
            func_us_801D5074_no0(c, m);
            c.RA = 2149406736;
            func_us_801D5250_no0(c, m);
            c.RA = 2149406744;
            func_us_801D51EC_no0(c, m);
            Dispatcher.Call(c, m, 2149408280);
            return;
            // A nonzero result from 52E0 replaces +132 and triggers 4FCC. The fixed movement calls
            // run after that either way.
            L_801D6310:
            c.RA = 2149406760;
            func_us_801D4E30_no0(c, m);
            c.RA = 2149406768;
            func_us_801D52E0_no0(c, m);
            if (c.V0 != 0) {
                mem.WriteU16(c.S1 + 132, (UInt16)c.V0);
                c.RA = 2149406784;
                func_us_801D4FCC_no0(c, m);
            }
            c.A0 = 384;
            c.RA = 2149406792;
            func_us_801D4E94_no0(c, m);
            c.A0 = 256;
            c.RA = 2149406800;
            func_us_801D5074_no0(c, m);
            c.RA = 2149406808;
            func_us_801D5250_no0(c, m);
            c.RA = 2149406816;
            func_us_801D51EC_no0(c, m);
            c.RA = 2149406824;
            func_us_801D5384_no0(c, m);
            // Spawn gate. When byte +156 ANDed with a global word is nonzero, the method leaves
            // and the counter is unchanged. The counter is advanced only on the spawning path.
            c.V0 = mem.ReadU8(c.S1 + 156);
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32(c.V1 - 13928);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.S2 = c.S1 + 752;
                Dispatcher.Call(c, m, 2149408280);
                return;
            }
            c.S2 = c.S1 + 752;
            // AllocEntity gets A0 as a base and A1 as A0+6016. A null result means no child is
            // made.
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.V0 = mem.ReadU8(c.S1 + 156);
            c.A1 = c.A0 + 6016;
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S1 + 156, (byte)c.V0);
            c.RA = 2149406880;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 6;
                Dispatcher.Call(c, m, 2149408280);
                return;
            }
            c.A0 = 6;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149406904;
            // The child is built from the +752 block with A0=6. It then gets +48=16 and +36 = the
            // parent's +788 plus 2, and its +6 is increased by 10.
            CreateEntityFromEntity_no0(c, m);
            c.V0 = mem.ReadU16(c.S1 + 788);
            c.V1 = 16;
            mem.WriteU16(c.S0 + 48, (UInt16)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + 10;
            mem.WriteU16(c.S0 + 36, (UInt16)c.V0);
            mem.WriteU16(c.S0 + 6, (UInt16)c.V1);
            Dispatcher.Call(c, m, 2149408280);
            return;
            // Sets +764 to -786432 and the step to 17, then falls into L_801D66C8.
            L_801D6618:
            c.V0 = 4294180864;
            mem.WriteU32(c.S1 + 764, c.V0);
            c.V0 = 17;
            mem.WriteU16(c.S1 + 44, (UInt16)c.V0);
            // +756 gains +764, then +764 gains 8192. +758 is read after +756 is written, so the
            // test uses the updated value. When +6 minus +758 reaches 57 or more, byte -805
            // becomes 1 and the step becomes 18. For example, 100 minus 40 is 60, which switches.
            L_801D66C8:
            c.V0 = mem.ReadU32(c.S1 + 756);
            c.V1 = mem.ReadU32(c.S1 + 764);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 6);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 756, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 764);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 758);
            c.V0 = c.V0 + 8192;
            mem.WriteU32(c.S1 + 764, c.V0);
            c.V0 = c.A0 - c.V1;
            c.V0 = (uint)(((int)c.V0 < 57) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                mem.WriteU8(c.S1 - 805, (byte)c.V0);
                c.V0 = 18;
                mem.WriteU16(c.S1 + 44, (UInt16)c.V0);
            }
            c.RA = 2149407028;
            func_us_801D4E30_no0(c, m);
            c.A0 = 0;
            c.RA = 2149407036;
            func_us_801D5074_no0(c, m);
            c.A0 = 0;
            c.RA = 2149407044;
            func_us_801D5074_no0(c, m);
            // This constant is -1024 when read as a signed value.
            c.A0 = 4294966272;
            c.RA = 2149407052;
            func_us_801D4E94_no0(c, m);
            c.RA = 2149407060;
            func_us_801D51EC_no0(c, m);
            c.RA = 2149407068;
            func_us_801D5384_no0(c, m);
            goto L_801D64C8;
            // Draw stage. Only steps 9 and 11 continue from here. Every other step leaves through
            // Dispatcher.Call.
            L_801D64C8:
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = 9;
            if (c.V1 == c.V0) {
                c.S7 = 0;
            } else {
                c.S7 = 0;
                c.V0 = 11;
                if (c.V1 != c.V0) {
                    Dispatcher.Call(c, m, 2149408280);
                    return;
                }
            }
            c.A0 = 1024;
            c.RA = 2149407772;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6);
            c.S2 = c.SP + 88;
            c.RA = 2149407788;
            SoTN_main.SetGeomOffset(c, m);
            // S6, S3 and FP take the signed halfwords at +128, +130 and +142, and S0 takes the
            // record address at +124. SP+136 and SP+144 are stack words written by L_801D7288 or
            // L_801D7BAC before they jump here.
            c.S6 = (uint)(short)mem.ReadU16(c.S1 + 128);
            c.S3 = (uint)(short)mem.ReadU16(c.S1 + 130);
            c.FP = (uint)(short)mem.ReadU16(c.S1 + 142);
            c.S0 = mem.ReadU32(c.S1 + 124);
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = 9;
            if (c.V1 == c.V0) {
                c.V0 = 11;
            } else {
                c.V0 = 11;
                if (c.V1 != c.V0) {
                    goto L_801D6928;
                }
                goto L_801D687C;
            }
            // Step 9 sets S6 to (+128 × SP+136) >> 12, using a 64-bit product split into HI and
            // LO. For example, 512 × 2048 = 1048576 gives 256. S3 is then reduced by SP+144.
            c.T5 = mem.ReadU32(c.SP + 136);
            t = (ulong)((long)(int)c.S6 * (long)(int)c.T5);
            c.LO = (uint)t;
            c.HI = (uint)(t >> 32);
            c.T5 = mem.ReadU32(c.SP + 144);
            c.S3 = c.S3 - c.T5;
            c.V0 = c.LO;
            c.S6 = (uint)((int)c.V0 >> 12);
            goto L_801D6928;
            // Step 11 sets S6 to 1024 and S3 to +142 minus SP+144, with the same value kept in FP.
            // S3 is capped at 2048 while FP keeps the uncapped value. For example, 2500 minus 96
            // gives S3=2048 and FP=2404.
            L_801D687C:
            c.T5 = mem.ReadU32(c.SP + 144);
            c.S6 = 1024;
            c.S3 = c.FP - c.T5;
            c.V0 = (uint)(((int)c.S3 < 2049) ? 1 : 0);
            if (c.V0 != 0) {
                c.FP = c.S3;
                goto L_801D6928;
            }
            c.FP = c.S3;
            c.S3 = 2048;
            // SP+64 receives the halfword at +136, then control leaves through a fixed
            // Dispatcher.Call that uses the registers prepared above.
            L_801D6928:
            c.V0 = mem.ReadU16(c.S1 + 136);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8128;
            mem.WriteU16(c.SP + 64, (UInt16)c.V0);
            Dispatcher.Call(c, m, 2149407916);
            return;
            // Sets +796=16, +764=0 and step 19, then moves with 512 passed to 5074 and 0 passed to
            // 4E94 before the draw stage.
            L_801D711C:
            c.V0 = 16;
            mem.WriteU16(c.S1 + 796, (UInt16)c.V0);
            c.V0 = 19;
            mem.WriteU32(c.S1 + 764, 0);
            mem.WriteU16(c.S1 + 44, (UInt16)c.V0);
            L_801D7144:
            c.RA = 2149407104;
            func_us_801D4E30_no0(c, m);
            c.A0 = 512;
            c.RA = 2149407112;
            func_us_801D5074_no0(c, m);
            c.A0 = 0;
            c.RA = 2149407120;
            func_us_801D4E94_no0(c, m);
            c.RA = 2149407128;
            func_us_801D5250_no0(c, m);
            c.RA = 2149407136;
            func_us_801D51EC_no0(c, m);
            goto L_801D64C8;
            // S2 = S1-376, so S2+130 and S2+132 are the halfwords at -246 and -244. On the first
            // pass (+46 zero) it sets +136 to 0xFF00, +130 to 3072, +138, +140 and +128 to 0, +144
            // to 16, and +46 to 1.
            L_801D7288:
            c.V0 = mem.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                c.S2 = c.S1 - 376;
            } else {
                c.S2 = c.S1 - 376;
                c.V0 = 4294967040;
                mem.WriteU16(c.S1 + 136, (UInt16)c.V0);
                c.V0 = 3072;
                mem.WriteU16(c.S1 + 130, (UInt16)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V1 = 16;
                mem.WriteU16(c.S1 + 138, (UInt16)0);
                mem.WriteU16(c.S1 + 140, (UInt16)0);
                mem.WriteU16(c.S1 + 128, (UInt16)0);
                mem.WriteU16(c.S1 + 144, (UInt16)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 46, (UInt16)c.V0);
            }
            // +157 works as a one-pass latch. When it is clear and any of the top four bits of
            // -246 are set, a call with 1735 is made, the latch is set, and -246 keeps only its
            // low 12 bits. When it is set, the next pass clears it.
            c.V0 = mem.ReadU8(c.S1 + 157);
            if (c.V0 == 0) {
                c.V0 = (uint)(short)mem.ReadU16(c.S1 - 246);
                c.V0 = c.V0 & 61440;
                if (c.V0 != 0) {
                    c.A0 = 1735;
                    c.RA = 2149407252;
                    Dispatcher.Call(c, m, 2149369432);
                    c.V0 = mem.ReadU16(c.S1 - 246);
                    c.V1 = 1;
                    mem.WriteU8(c.S1 + 157, (byte)c.V1);
                    c.V0 = c.V0 & 4095;
                    mem.WriteU16(c.S1 - 246, (UInt16)c.V0);
                }
            } else {
                mem.WriteU8(c.S1 + 157, (byte)0);
            }
            // +816 becomes min(G, (-244 × G) >> 8), where G is the halfword at +3926. For example,
            // 512 and 300 give 600, which is capped to 300.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14328);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 3926);
            t = (ulong)((long)(int)c.V1 * (long)(int)c.A0);
            c.LO = (uint)t;
            c.HI = (uint)(t >> 32);
            c.V0 = c.LO;
            c.V1 = (uint)((int)c.V0 >> 8);
            c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0) {
                c.S2 = c.S1 - 376;
            } else {
                c.S2 = c.S1 - 376;
                c.V1 = c.A0;
            }
            // +128 becomes -244 × 8 + 256, capped at 1024. For example, 60 gives 736, and 120
            // gives 1216, which is capped to 1024.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 - 244);
            mem.WriteU16(c.S1 + 816, (UInt16)c.V1);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + 256;
            mem.WriteU16(c.S1 + 128, (UInt16)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 1025) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 1024;
            } else {
                c.V0 = 1024;
                mem.WriteU16(c.S1 + 128, (UInt16)c.V0);
            }
            // SP+136 becomes -244 × 32, capped at 4096. For example, 60 gives 1920.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 - 244);
            c.V0 = c.V0 << 5;
            mem.WriteU32(c.SP + 136, c.V0);
            c.V0 = (uint)(((int)c.V0 < 4097) ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = 4096;
            } else {
                c.V1 = 4096;
                c.T5 = 4096;
                mem.WriteU32(c.SP + 136, c.T5);
            }
            // SP+144 becomes (4096 − 13 × -244) >> 4, raised to 0 if negative. For example, 60
            // gives 207, and 400 gives -69, which becomes 0. +130 copies -246 on both arms.
            c.A0 = (uint)(short)mem.ReadU16(c.S1 - 244);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - c.V0;
            c.V0 = mem.ReadU16(c.S1 - 246);
            c.V1 = (uint)((int)c.V1 >> 4);
            mem.WriteU32(c.SP + 144, c.V1);
            if ((int)c.V1 >= 0) {
                mem.WriteU16(c.S1 + 130, (UInt16)c.V0);
            } else {
                mem.WriteU16(c.S1 + 130, (UInt16)c.V0);
                mem.WriteU32(c.SP + 144, 0);
            }
            // When -244 is 161 or more, +140 adds +144 on each pass. +144 changes sign once +140
            // leaves the range -256..256, which the unsigned test (v+256)&0xFFFF < 513 checks. For
            // example, 250 plus 16 gives 266, so +144 flips to -16.
            c.V0 = (uint)(((int)c.A0 < 161) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S1 + 140);
                c.V1 = mem.ReadU16(c.S1 + 144);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 + 256;
                c.V1 = c.V1 & 65535;
                c.V1 = (uint)((c.V1 < 513) ? 1 : 0);
                if (c.V1 != 0) {
                    mem.WriteU16(c.S1 + 140, (UInt16)c.V0);
                } else {
                    mem.WriteU16(c.S1 + 140, (UInt16)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 144);
                    c.V0 = (uint)(-c.V0);
                    mem.WriteU16(c.S1 + 144, (UInt16)c.V0);
                }
            }
            // The transition needs the low 12 bits of +130 to lie in 3329..3839, checked as an
            // unsigned subtract then compare, and -244 to be above 256. Both arms load 1548 into
            // A0.
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.V0 & 4095;
            c.V0 = c.V0 - 3329;
            c.V0 = (uint)((c.V0 < 511) ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D64C8;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V0 = (uint)(((int)c.V0 < 257) ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 1548;
                goto L_801D64C8;
            }
            // -246 is replaced by its low 12 bits minus 4096, for example 3500 becomes -596, and
            // the result is copied to +142. Two calls follow with 1548 and 1886. Then -896 is set
            // to 11, -894 to 0, the step to 11, and +46 is cleared.
            c.A0 = 1548;
            c.V0 = mem.ReadU16(c.S2 + 130);
            c.V0 = c.V0 & 4095;
            c.V0 = c.V0 - 4096;
            mem.WriteU16(c.S2 + 130, (UInt16)c.V0);
            mem.WriteU16(c.S1 + 142, (UInt16)c.V0);
            c.RA = 2149407600;
            Dispatcher.Call(c, m, 2149369432);
            c.A0 = 1886;
            c.RA = 2149407608;
            Dispatcher.Call(c, m, 2149369432);
            c.V0 = 11;
            mem.WriteU16(c.S1 - 896, (UInt16)c.V0);
            mem.WriteU16(c.S1 - 894, (UInt16)0);
            mem.WriteU16(c.S1 + 44, (UInt16)c.V0);
            mem.WriteU16(c.S1 + 46, (UInt16)0);
            goto L_801D64C8;
            // Zeroes +140 and -242, sets -244 to 240, and caps -246 at 3584. SP+144 becomes 96.
            // +142 and +130 copy -246, with +130 further capped at 2048. +816 gets G without a
            // cap.
            L_801D7BAC:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 - 246);
            c.V1 = 240;
            mem.WriteU16(c.S1 + 140, (UInt16)0);
            mem.WriteU16(c.S1 - 242, (UInt16)0);
            c.V0 = (uint)(((int)c.V0 < 3585) ? 1 : 0);
            if (c.V0 != 0) {
                mem.WriteU16(c.S1 - 244, (UInt16)c.V1);
            } else {
                mem.WriteU16(c.S1 - 244, (UInt16)c.V1);
                c.V0 = 3584;
                mem.WriteU16(c.S1 - 246, (UInt16)c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 - 246);
            c.T5 = 96;
            mem.WriteU32(c.SP + 144, c.T5);
            mem.WriteU16(c.S1 + 142, (UInt16)c.V0);
            mem.WriteU16(c.S1 + 130, (UInt16)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 2049) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 2048;
            } else {
                c.V0 = 2048;
                mem.WriteU16(c.S1 + 130, (UInt16)c.V0);
            }
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14328);
            c.V0 = mem.ReadU16(c.V0 + 3926);
            mem.WriteU16(c.S1 + 816, (UInt16)c.V0);
            goto L_801D64C8;
        }
    }
}
