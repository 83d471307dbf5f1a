/*
 * Update routines and helpers for entities kept in 188-byte slots, with arguments in A0 to A3 of
 * the CpuContext and results in V0. func_us_801771B0 runs a step value at offset 44. Its setup
 * gets a record index from a function pointer, stores it at +100 next to a flags word at +52, and
 * fills three linked 52-byte records. Its later steps move the entity by adding the word at +8 to
 * the word at +0, and each call reaching L5 rewrites the three records from an offset table.
 * DestroyEntity_tt_003 reads the +52 and +100 fields to release the index before zeroing the slot,
 * and ServantUpdateAnim_tt_003 steps a timer and index through lists of 4-byte entries. The
 * remaining helpers search a slot range for a value at +38, compute an angle with ratan2, and move
 * values or angles toward a target.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static partial class SoTN_tt_003 {
    /// <summary>
    /// Step machine for the entity whose address arrives in A0 and is kept in S0 for the whole
    /// call. The 16-bit step at +44 picks the branch: 0 sets up, 1 and 2 move the entity, and any
    /// other value only refreshes the three records at L5. Every path ends at L5 except the exits
    /// through L4.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801771B0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        // S0 and RA are saved at SP+16 and SP+20 and restored at L6, because the calls below
        // overwrite both registers.
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V1 = a.ReadU16(c.S0 + 44);
        c.V0 = 1;
        // Step 1 leaves this block and continues at the movement code that follows the whole
        // if/else.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
        }
        else {
            // Reached for steps other than 1: step 0 falls through to the setup below, step 2
            // jumps to L3, and anything else goes straight to L5.
            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L5;
                }
            }
            else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto L5;
                }
                
                goto L3;
            }
            
            // Setup. The words at +0 and +4 are shared through two globals. When the 16-bit value
            // at +48 is zero they are saved there; otherwise this entity copies them in. The copy
            // only holds a saved pair if an instance with zero at +48 has already run its setup.
            c.V0 = a.ReadU16(c.S0 + 48);
            if (c.V0 != 0) {
                c.A0 = 4;
            }
            else {
                c.A0 = 4;
                c.V0 = a.ReadU32(c.S0);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.At = 2149056512;
                a.WriteU32((uint)c.At - 31096, c.V0);
                c.At = 2149056512;
                a.WriteU32((uint)c.At - 31092, c.V1);
                goto L0;
            }
            
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 31096);
            c.V1 = 2149056512;
            c.V1 = a.ReadU32(c.V1 - 31092);
            a.WriteU32(c.S0, c.V0);
            a.WriteU32(c.S0 + 4, c.V1);
            // Calls the function pointer stored at 2147745792-14408 with A0=4 and A1=3. The low 16
            // bits of its result, sign-extended, become the record index kept at +100. A result of
            // -1 sends the entity to L4 without touching any record.
            L0:
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            c.RA = 2149020248;
            Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 == c.V1) {
                a.WriteU32(c.S0 + 100, c.V0);
                goto L4;
            }
            
            a.WriteU32(c.S0 + 100, c.V0);
            // A0 becomes +16 when the 16-bit value at +20 is zero and -16 otherwise, and is then
            // written to +10. The flags word at +52 gets 209715200, which includes bit 8388608,
            // the bit DestroyEntity_tt_003 tests before passing +100 on.
            c.A0 = 16;
            c.V1 = a.ReadU16(c.S0 + 20);
            c.V0 = 209715200;
            if (c.V1 == 0) {
                a.WriteU32(c.S0 + 52, c.V0);
            }
            else {
                a.WriteU32(c.S0 + 52, c.V0);
                c.A0 = 4294967280;
            }
            
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                a.WriteU16(c.S0 + 10, (ushort)c.A0);
            }
            else {
                // By the value at +48: 0 moves +2 by 32; 2 adds 16 to +6 (8 here and 8 again
                // below) and then moves +2 by 32; values above 2 skip both changes.
                a.WriteU16(c.S0 + 10, (ushort)c.A0);
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A1 = 0;
                        goto L1;
                    }
                    
                    c.A1 = 0;
                    goto L2;
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        c.A1 = 0;
                        goto L2;
                    }
                    
                    c.A1 = 0;
                    c.V0 = a.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 8;
                    a.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
                
                c.V0 = a.ReadU16(c.S0 + 6);
                c.V0 = c.V0 + 8;
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
                // The later assignment in the else wins, so +2 gains 32 when +20 is zero and loses
                // 32 otherwise. Example: +2 at 100 with +20 zero becomes 132.
                L1:
                c.V0 = a.ReadU16(c.S0 + 20);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 2);
                if (c.V0 != 0) {
                    c.V0 = c.V1 - 32;
                }
                else {
                    c.V0 = c.V1 - 32;
                    c.V0 = c.V1 + 32;
                }
                
                a.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.A1 = 0;
                // The first record lies at 2148007936+28652 plus 52 times the index at +100. The
                // shifts and adds compute index*13*4, so index 2 gives offset 104. Each further
                // record is reached through the link word at offset 0 of the current one.
                L2:
                c.T3 = 26;
                c.T2 = 327;
                c.A2 = 53;
                c.T1 = 11;
                c.T0 = 203;
                c.A3 = 245;
                c.V0 = a.ReadU32(c.S0 + 100);
                c.A0 = 128;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936;
                c.V0 = c.V0 + 28652;
                c.V1 = c.V1 + c.V0;
                // A1 is checked after its increment, so the body runs for A1 = 1, 2 and 3 and
                // stops after the third record. Each record gets fixed halfwords at 14, 26 and 50,
                // fixed bytes at 12, 13, 24, 25, 36, 37, 48 and 49, and 128 in the byte groups at
                // 4, 16, 28 and 40. Offset 38 gets the entity's value at +36 plus 1.
                do {
                    Poll(c, m);
                    a.WriteU16(c.V1 + 26, (ushort)c.T3);
                    a.WriteU16(c.V1 + 14, (ushort)c.T2);
                    c.V0 = a.ReadU16(c.S0 + 36);
                    c.A1 = c.A1 + 1;
                    a.WriteU16(c.V1 + 50, (ushort)c.A2);
                    a.WriteU8(c.V1 + 36, (byte)c.T1);
                    a.WriteU8(c.V1 + 12, (byte)c.T1);
                    a.WriteU8(c.V1 + 48, (byte)c.A2);
                    a.WriteU8(c.V1 + 24, (byte)c.A2);
                    a.WriteU8(c.V1 + 25, (byte)c.T0);
                    a.WriteU8(c.V1 + 13, (byte)c.T0);
                    a.WriteU8(c.V1 + 49, (byte)c.A3);
                    a.WriteU8(c.V1 + 37, (byte)c.A3);
                    a.WriteU8(c.V1 + 42, (byte)c.A0);
                    a.WriteU8(c.V1 + 30, (byte)c.A0);
                    a.WriteU8(c.V1 + 18, (byte)c.A0);
                    a.WriteU8(c.V1 + 6, (byte)c.A0);
                    a.WriteU8(c.V1 + 41, (byte)c.A0);
                    a.WriteU8(c.V1 + 29, (byte)c.A0);
                    a.WriteU8(c.V1 + 17, (byte)c.A0);
                    a.WriteU8(c.V1 + 5, (byte)c.A0);
                    a.WriteU8(c.V1 + 40, (byte)c.A0);
                    a.WriteU8(c.V1 + 28, (byte)c.A0);
                    a.WriteU8(c.V1 + 16, (byte)c.A0);
                    a.WriteU8(c.V1 + 4, (byte)c.A0);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.V1 + 38, (ushort)c.V0);
                    c.V0 = ((int)c.A1 < 3) ? 1U : 0U;
                    c.V1 = a.ReadU32(c.V1);
                } while (c.V0 != 0);
                // Second pointer call, read from 2147745792-14220, with the entity, 27, 1 and the
                // address 2149056512-31084 as its four arguments.
                c.A0 = c.S0;
                c.A1 = 27;
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14220);
                c.A3 = 2149056512;
                c.A3 = c.A3 - 31084;
                c.A2 = 1;
                c.RA = 2149020628;
                Call(c, m, c.V0);
                // +16 and +18 get -4 and 0, and bytes +70 and +71 get 28 and 4.
                // ServantUpdateAnim_tt_003 fills these same four fields from its A1 table.
                c.A0 = a.ReadU16(c.S0 + 44);
                c.V0 = 4294967292;
                a.WriteU16(c.S0 + 16, (ushort)c.V0);
                c.V0 = 28;
                a.WriteU8(c.S0 + 70, (byte)c.V0);
                c.V0 = 4;
                a.WriteU8(c.S0 + 71, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 48);
                a.WriteU16(c.S0 + 18, (ushort)0);
                // The step at +44 goes up by 1 when +48 is below 2 (unsigned) and by 2 otherwise;
                // the write of A0+2 replaces the earlier one. From step 0 this gives step 1 or
                // step 2.
                c.V1 = c.A0 + 1;
                c.V0 = (c.V0 < 2U) ? 1U : 0U;
                if (c.V0 != 0) {
                    a.WriteU16(c.S0 + 44, (ushort)c.V1);
                    goto L5;
                }
                
                a.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V0 = c.A0 + 2;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L5;
            }
            
        }
            // Step 1: the word at +8 is added to the word at +0 and the 16-bit counter at +124
            // goes up by one. Once the counter, read as signed, reaches 3, an entity is created
            // with this entity in A0, 222 in A1 and +48 plus 1 in A2, and the step advances to 2.
            // With the counter starting at 0 this happens on the third call.
            c.V0 = a.ReadU16(c.S0 + 124);
            c.A0 = a.ReadU32(c.S0 + 8);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + c.A0;
            c.V1 = ((int)c.V1 < 3) ? 1U : 0U;
            if (c.V1 != 0) {
                a.WriteU32(c.S0, c.V0);
                goto L5;
            }
            
            a.WriteU32(c.S0, c.V0);
            c.A0 = c.S0;
            c.A2 = a.ReadU16(c.S0 + 48);
            c.A1 = 222;
            c.A2 = c.A2 + 1;
            c.RA = 2149020752;
            CreateEventEntity_tt_003(c, m);
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L5;
            // Step 2 moves the entity the same way and still raises the counter, but creates
            // nothing. The test adds 32 to +2 as an unsigned 16-bit value, so +2 from -32 up to
            // 288 stays (288+32=320, and -32 wraps to 0). Any value outside that range goes on to
            // L4.
            L3:
            c.V0 = a.ReadU32(c.S0);
            c.V1 = a.ReadU32(c.S0 + 8);
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.S0 + 124);
            a.WriteU32(c.S0, c.V0);
            c.V0 = a.ReadU16(c.S0 + 2);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 + 32;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (c.V0 < 321U) ? 1U : 0U;
            if (c.V0 != 0) {
                a.WriteU16(c.S0 + 124, (ushort)c.V1);
                goto L5;
            }
            
            a.WriteU16(c.S0 + 124, (ushort)c.V1);
            // Calls the routine at 2149021944 with this entity in A0 and returns through L6,
            // skipping the record update at L5.
            L4:
            c.A0 = c.S0;
            c.RA = 2149020832;
            Call(c, m, 2149021944);
            goto L6;
            // Updates the same three records from a table at 2148990976+6994 read in 16-byte rows.
            // A2 points at the row's last halfword and A3, T0 to T5 at the seven before it. The
            // row's halfwords at even positions combine with +2 (A1) and the others with +6 (A0).
            L5:
            c.A2 = 2148990976;
            c.A2 = c.A2 + 6994;
            c.T5 = c.A2 - 2;
            c.T4 = c.A2 - 4;
            c.T3 = c.A2 - 6;
            c.T2 = c.A2 - 8;
            c.T1 = c.A2 - 10;
            c.T0 = c.A2 - 12;
            c.A3 = c.A2 - 14;
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 2);
            c.V0 = a.ReadU32(c.S0 + 100);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 6);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.V1 = c.V1 + c.V0;
            // The halfword pairs at 8/10, 20/22, 32/34 and 44/46 get the entity's +2 and +6 plus
            // the row offsets, or minus them when +20 is nonzero. A2 starts at 6994 and gains 16
            // per pass, reaching 7042 after three passes (6994+48), so the loop ends after the
            // third record, as in setup.
            while (true) {
                Poll(c, m);
                c.V0 = a.ReadU16(c.S0 + 20);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.A3);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.V1 + 8, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T0);
                    c.V0 = c.A0 - c.V0;
                    a.WriteU16(c.V1 + 10, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T1);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.V1 + 20, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T2);
                    c.V0 = c.A0 - c.V0;
                    a.WriteU16(c.V1 + 22, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T3);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.V1 + 32, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T4);
                    c.V0 = c.A0 - c.V0;
                    a.WriteU16(c.V1 + 34, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T5);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.V1 + 44, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A2);
                    c.V0 = c.A0 - c.V0;
                }
                else {
                    c.V0 = a.ReadU16(c.A3);
                    c.V0 = c.A1 + c.V0;
                    a.WriteU16(c.V1 + 8, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T0);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.V1 + 10, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T1);
                    c.V0 = c.A1 + c.V0;
                    a.WriteU16(c.V1 + 20, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T2);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.V1 + 22, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T3);
                    c.V0 = c.A1 + c.V0;
                    a.WriteU16(c.V1 + 32, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T4);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.V1 + 34, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.T5);
                    c.V0 = c.A1 + c.V0;
                    a.WriteU16(c.V1 + 44, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A2);
                    c.V0 = c.A0 + c.V0;
                }
                
                a.WriteU16(c.V1 + 46, (ushort)c.V0);
                c.A2 = c.A2 + 16;
                c.T5 = c.T5 + 16;
                c.T4 = c.T4 + 16;
                c.T3 = c.T3 + 16;
                c.T2 = c.T2 + 16;
                c.T1 = c.T1 + 16;
                c.T0 = c.T0 + 16;
                // The twelve bytes in the groups at 4, 16, 28 and 40 get (counter & 1) * 64 + 64:
                // 64 when the counter at +124 is even and 128 when it is odd. The counter only
                // changes in steps 1 and 2.
                c.V0 = a.ReadU16(c.S0 + 124);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 << 6;
                c.V0 = c.V0 + 64;
                a.WriteU8(c.V1 + 42, (byte)c.V0);
                a.WriteU8(c.V1 + 30, (byte)c.V0);
                a.WriteU8(c.V1 + 18, (byte)c.V0);
                a.WriteU8(c.V1 + 6, (byte)c.V0);
                a.WriteU8(c.V1 + 41, (byte)c.V0);
                a.WriteU8(c.V1 + 29, (byte)c.V0);
                a.WriteU8(c.V1 + 17, (byte)c.V0);
                a.WriteU8(c.V1 + 5, (byte)c.V0);
                a.WriteU8(c.V1 + 40, (byte)c.V0);
                a.WriteU8(c.V1 + 28, (byte)c.V0);
                a.WriteU8(c.V1 + 16, (byte)c.V0);
                a.WriteU8(c.V1 + 4, (byte)c.V0);
                c.V0 = 2148990976;
                c.V0 = c.V0 + 7042;
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1U : 0U;
                // The link word at offset 0 is followed to the next record before the exit test,
                // just as in the setup loop.
                c.V1 = a.ReadU32(c.V1);
                if (c.V0 == 0) {
                    break;
                }
                
                c.A3 = c.A3 + 16;
            }
            
            c.A3 = c.A3 + 16;
            L6:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
    }

    /// <summary>
    /// Entity update driven by the 16-bit value at +48, always ending with the call to 2149021944
    /// that L4 above also makes. Value 1 stores 2 in the global at 2149056512-31024. Value 0 stores
    /// 1 there and searches range 0 for 217 at offset 38, setting that entity's +44 to 8 if it was
    /// below 5. Value 15 stores 1 at 2149056512-31020, and other values only make the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_80177690(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V1 = a.ReadU16(c.S0 + 48);
        c.A0 = 1;
        if (c.V1 == c.A0) {
            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
        }
        else {
            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L1;
                }
            }
            else {
                c.V0 = 15;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                
                goto L0;
            }
            
            // A0 still holds 1 here, so 1 is stored. A search result of 0 means no match and skips
            // the write.
            c.At = 2149056512;
            a.WriteU32((uint)c.At - 31024, c.A0);
            c.A0 = 0;
            c.A1 = 217;
            c.RA = 2149021424;
            SearchForEntityInRange_tt_003(c, m);
            c.V1 = c.V0;
            if (c.V1 == 0) {
                goto L1;
            }
            
            c.V0 = a.ReadU16(c.V1 + 44);
            c.V0 = (c.V0 < 5U) ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = 8;
                goto L1;
            }
            
            c.V0 = 8;
            a.WriteU16(c.V1 + 44, (ushort)c.V0);
            goto L1;
        }
        
        c.V0 = 2;
        c.At = 2149056512;
        a.WriteU32((uint)c.At - 31024, c.V0);
        goto L1;
        L0:
        c.At = 2149056512;
        a.WriteU32((uint)c.At - 31020, c.A0);
        L1:
        c.A0 = c.S0;
        c.RA = 2149021500;
        Call(c, m, 2149021944);
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// A0 is the entity: the word at +76 points at a list of 4-byte entries, +80 is the index and
    /// +82 a signed timer. A1, if nonzero, is a table of 4-byte records and A2 a table of list
    /// pointers. V0 returns 0 normally, -1 when the timer is or becomes -1, and -2 after a list
    /// switch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ServantUpdateAnim_tt_003(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.SP -= 8;
        c.A3 = (uint)(short)a.ReadU16(c.A0 + 82);
        c.T1 = 0;
        c.V0 = uint.MaxValue;
        // A timer of -1 on entry leaves the index and timer as they are, though the entry data
        // below are still applied.
        if (c.A3 != c.V0) {
            c.V1 = c.A3;
        }
        else {
            c.V1 = c.A3;
            c.T1 = uint.MaxValue;
            goto L1;
        }
        
        // A timer of 0 on entry reloads it from the first halfword of the current entry without
        // advancing the index.
        if (c.A3 != 0) {
            c.V0 = c.V1 - 1;
        }
        else {
            c.V0 = c.V1 - 1;
            c.V0 = a.ReadU16(c.A0 + 80);
            c.V1 = a.ReadU32(c.A0 + 76);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.V0);
            a.WriteU16(c.A0 + 82, (ushort)c.V0);
            goto L1;
        }
        
        // Otherwise the timer counts down. When it reaches 0 the index moves on, and the first
        // halfword of the new entry decides: 0 jumps to the index in its second halfword, 65535
        // ends, 65534 switches lists, and anything else is the new timer.
        a.WriteU16(c.A0 + 82, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0) {
            c.V0 = a.ReadU16(c.A0 + 80);
            c.T0 = c.V0 + 1;
            a.WriteU16(c.A0 + 80, (ushort)c.T0);
            c.V0 = a.ReadU16(c.A0 + 80);
            c.V1 = a.ReadU32(c.A0 + 76);
            c.V0 = c.V0 << 2;
            c.A3 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.A3);
            if (c.V1 != 0) {
                c.V0 = 65535;
            }
            else {
                c.V0 = 65535;
                c.V0 = a.ReadU16(c.A3 + 2);
                a.WriteU16(c.A0 + 80, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A0 + 80);
                c.V1 = a.ReadU32(c.A0 + 76);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = a.ReadU16(c.V0);
                a.WriteU16(c.A0 + 82, (ushort)c.V0);
                goto L1;
            }
            
            // Adding 65535 to index+1 leaves the old index in the low 16 bits, so the list stays
            // on its last entry. Example: index 5 steps to 6, finds 65535, and 6+65535 is stored
            // as 5. The timer becomes -1 and the result -1.
            if (c.V1 != c.V0) {
                c.V0 = c.T0 + c.V1;
            }
            else {
                c.V0 = c.T0 + c.V1;
                c.T1 = uint.MaxValue;
                a.WriteU16(c.A0 + 80, (ushort)c.V0);
                c.V0 = uint.MaxValue;
                goto L0;
            }
            
            // The second halfword picks a 4-byte pointer from A2, which becomes the list at +76.
            // The index restarts at 0 and the timer is taken from the new first entry.
            c.V0 = 65534;
            if (c.V1 == c.V0) {
                c.V0 = a.ReadU16(c.A3 + 2);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A2;
                c.V0 = a.ReadU32(c.V0);
                a.WriteU32(c.A0 + 76, c.V0);
                c.V0 = a.ReadU32(c.A0 + 76);
                a.WriteU16(c.A0 + 80, (ushort)0);
                c.V0 = a.ReadU16(c.V0);
                c.T1 = 4294967294;
            }
            else {
                c.V0 = a.ReadU16(c.A3);
            }
            L0:
            a.WriteU16(c.A0 + 82, (ushort)c.V0);
        }
        
        // The second halfword of the current entry is split in two. Bits 9 and up pick a 4-byte
        // record in A1: its two signed bytes go to +16 and +18 and its next two bytes to +70 and
        // +71. The low 9 bits go to +86. Example: 1027 picks record 2 (offset 8) and stores 3 at
        // +86.
        L1:
        if (c.A1 != 0) {
            c.V0 = a.ReadU16(c.A0 + 80);
            c.V1 = a.ReadU32(c.A0 + 76);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.V0 + 2);
            c.V0 = c.V0 >> 9;
            c.V0 = c.V0 << 2;
            c.A1 = c.A1 + c.V0;
            c.V0 = a.ReadU8(c.A1);
            c.A1 = c.A1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.A0 + 16, (ushort)c.V0);
            c.V0 = a.ReadU8(c.A1);
            c.A1 = c.A1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.A0 + 18, (ushort)c.V0);
            c.V0 = a.ReadU8(c.A1);
            a.WriteU8(c.A0 + 70, (byte)c.V0);
            c.V0 = a.ReadU8(c.A1 + 1);
            a.WriteU8(c.A0 + 71, (byte)c.V0);
        }
        
        c.V0 = a.ReadU16(c.A0 + 80);
        c.V1 = a.ReadU32(c.A0 + 76);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.V0 + 2);
        c.V0 = c.V0 & 511;
        a.WriteU16(c.A0 + 86, (ushort)c.V0);
        c.V0 = c.T1;
        c.SP = c.SP + 8;
    }

    /// <summary>
    /// When bit 8388608 of the word at +52 is set, the index at +100 is first passed to the
    /// function pointer at 2147745792-14412. The loop then zeroes 47 words (188 bytes, the slot
    /// size SearchForEntityInRange_tt_003 steps by). V1 is compared after its increment, so words 0
    /// through 46 are written.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntity_tt_003(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V0 = a.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14412);
            c.A0 = a.ReadU32(c.S0 + 100);
            c.RA = 2149022000;
            Call(c, m, c.V0);
        }
        
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        while (true) {
            Poll(c, m);
            a.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1U : 0U;
            if (c.V0 == 0) {
                break;
            }
            
            c.A0 = c.A0 + 4;
        }
        
        c.A0 = c.A0 + 4;
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Moves the signed value in A0 toward zero by A1 and returns it in V0 without crossing zero.
    /// Examples: -10 with 3 gives -7, -2 with 3 gives 0, and 5 with 8 gives 0. Zero takes the
    /// non-negative branch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AccumulateTowardZero_tt_003(CpuContext c, IMemory m) {
        c.V0 = c.A0;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + c.A1;
            if ((int)c.V0 > 0) {
                c.V0 = 0;
            }
            
            return;
        }
        
        c.V0 = c.V0 - c.A1;
        if ((int)c.V0 < 0) {
            c.V0 = 0;
        }
    }

    /// <summary>
    /// Returns in V0 the first 188-byte slot whose 16-bit value at +38 equals A1, within range A0.
    /// Range A0 is a pair of signed halfwords at 2148990976+10692+A0*4 naming the first and last
    /// slot, both included; slots start at 2147942400+13272. The result is 0 when nothing matches
    /// or the last slot is below the first.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SearchForEntityInRange_tt_003(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.A2 = c.A1;
        c.A0 = c.A0 << 2;
        c.V1 = 2147942400;
        c.V1 = c.V1 + 13272;
        c.At = 2148990976;
        c.At = c.At + c.A0;
        c.A1 = (uint)(short)a.ReadU16(c.At + 10692);
        c.At = 2148990976;
        c.At = c.At + c.A0;
        c.A0 = (uint)(short)a.ReadU16(c.At + 10694);
        // first*188 is built as ((first*3)*16 - first)*4, so slot 2 gives (96-2)*4 = 376. Example:
        // range (4, 7) checks slots 4, 5, 6 and 7 in order.
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = ((int)c.A0 < (int)c.A1) ? 1U : 0U;
        if (c.V0 != 0) {
            c.SP -= 8;
        }
        else {
            c.SP -= 8;
            while (true) {
                Poll(c, m);
                c.V0 = a.ReadU16(c.V1 + 38);
                if (c.V0 != c.A2) {
                    c.A1 = c.A1 + 1;
                }
                else {
                    c.A1 = c.A1 + 1;
                    c.V0 = c.V1;
                    goto L0;
                }
                
                c.V0 = ((int)c.A0 < (int)c.A1) ? 1U : 0U;
                if (c.V0 != 0) {
                    break;
                }
                
                c.V1 = c.V1 + 188;
            }
            
            c.V1 = c.V1 + 188;
        }
        
        c.V0 = 0;
        L0:
        c.SP = c.SP + 8;
    }

    /// <summary>
    /// Angle from the entity in A0 to the point (A1, A2). The differences from +2 and +6 are cut to
    /// signed 16 bits, and the one from +6 is negated and passed first to ratan2, with the other
    /// second. The result is masked to 0..4095. Example: entity at (100, 50) and point (110, 40)
    /// passes 10 and 10.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CalculateAngleToEntity_tt_003(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A0 + 2);
        c.V1 = a.ReadU16(c.A0 + 6);
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A2 - c.V1;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 << 16;
        c.A0 = 0 - c.A0;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149022284;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 4095;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Turns the angle A1 toward the angle A0 by at most A2 and returns the result masked to
    /// 0..4095. When the signed 16-bit distance is smaller than A2, the step shrinks to it, so a
    /// near target is hit exactly: A0=100, A1=80, A2=64 gives 100.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void StepAngleTowards_tt_003(CpuContext c, IMemory m) {
        c.A3 = c.A2;
        c.V0 = c.A1 << 16;
        c.T1 = (uint)((int)c.V0 >> 16);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.T1 - c.A0;
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        
        c.T0 = c.V0;
        c.A2 = c.A2 << 16;
        c.A2 = (uint)((int)c.A2 >> 16);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.A2 = ((int)c.V1 < (int)c.A2) ? 1U : 0U;
        if (c.A2 == 0) {
            c.V0 = ((int)c.T1 < (int)c.A0) ? 1U : 0U;
        }
        else {
            c.V0 = ((int)c.T1 < (int)c.A0) ? 1U : 0U;
            c.A3 = c.T0;
        }
        
        // A distance under 2048 moves A1 directly toward A0; at 2048 or more it moves the other
        // way and wraps through the mask. Example: A0=100, A1=4000, step 64 gives 4064, and the
        // next call gives 4128 masked to 32.
        if (c.V0 == 0) {
            c.V0 = ((int)c.V1 < 2048) ? 1U : 0U;
        }
        else {
            c.V0 = ((int)c.V1 < 2048) ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = c.A3 + c.A1;
                goto L0;
            }
            
            c.V0 = c.A3 + c.A1;
            c.V0 = c.A1 - c.A3;
            goto L0;
        }
        
        if (c.V0 == 0) {
            c.V0 = c.A3 + c.A1;
        }
        else {
            c.V0 = c.A3 + c.A1;
            c.V0 = c.A1 - c.A3;
        }
        
        L0:
        c.V0 = c.V0 & 4095;
    }
}
