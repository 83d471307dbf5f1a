/*
 * Per-frame update routines for entity records whose address arrives in register A0. They read and
 * write fields at fixed byte offsets through PSMemory and pass arguments and results between calls
 * in the CpuContext registers: A0 to A2 going in, V0 coming back, with RA set before each call.
 * The main routines keep the record address in a saved register, use a 16-bit field at offset 44
 * to decide between one-time setup through RNZ1_InitializeEntity and the ongoing update, and
 * restore the saved registers at a shared exit label. The cloak, aura and sword routines also read
 * another record, either at a fixed negative offset from their own or through a stored pointer,
 * and call DestroyEntity_rnz1 on themselves when a 16-bit field there no longer holds an expected
 * value. func_801BB15C marks its record by writing 1 at offset 48, then hands the same A0 to
 * func_801BB180.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using Dispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;

public static partial class SoTN_rnz1
{
    /// <summary>
    /// Updates the record in A0, which S2 holds throughout. Offset 44 selects the work: 0 runs
    /// setup and then falls into the update, 1 runs only the update, and any other value goes
    /// straight to the exit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityCloakedKnightCloak(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
        // Reserves 32 bytes and saves RA, S2, S1 and S0 at offsets 28, 24, 20 and 16. L_801B9934
        // restores the same layout, and every path through this method ends there.
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 28, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        memory.WriteU32(c.SP + 16, c.S0);
        c.V1 = memory.ReadU16(c.S2 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        }
        else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L_801B9934;
            }
            goto L_801B9534;
        }
        // Setup: passes a fixed table address in A0 to RNZ1_InitializeEntity, then ORs 2097152 and
        // 8192 (bits 21 and 13) into the 32-bit word at offset 52, clears offset 60 and stores 4
        // in the byte at offset 25.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 3024;
        c.RA = 0x801BAAE4;
        RNZ1_InitializeEntity(c, m);
        c.V0 = 2097152;
        c.V0 = c.V0 | 8192;
        c.V1 = memory.ReadU32(c.S2 + 52);
        c.A0 = 4;
        memory.WriteU16(c.S2 + 60, (ushort)0);
        memory.WriteU8(c.S2 + 25, (byte)c.A0);
        c.V1 = c.V1 | c.V0;
        memory.WriteU32(c.S2 + 52, c.V1);
        // Shared update, reached from setup or when offset 44 is 1. RNZ1_AnimateEntity gets a
        // table address in A0 and this record in A1.
        L_801B9534:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7972;
        c.A1 = c.S2;
        c.RA = 0x801BAB14;
        RNZ1_AnimateEntity(c, m);
        // Reads two 32-bit values at S2-180 and S2-176 and copies 16-bit fields from S2-186 and
        // S2-182 into offsets 2 and 6. ratan2 receives the first value and the negated second. Its
        // V0 result survives until the subtraction of offset 30 below.
        c.S0 = memory.ReadU32(c.S2 - 180);
        c.S1 = memory.ReadU32(c.S2 - 176);
        c.V0 = memory.ReadU16(c.S2 - 186);
        c.V1 = memory.ReadU16(c.S2 - 182);
        c.A0 = c.S0;
        c.A1 = 0 - c.S1;
        memory.WriteU16(c.S2 + 2, (ushort)c.V0);
        memory.WriteU16(c.S2 + 6, (ushort)c.V1);
        c.RA = 0x801BAB38;
        SoTN_main.ratan2(c, m);
        // Each 32-bit value is arithmetic-shifted right by 16 and squared. The sum of the squares
        // goes to SquareRoot0 in A0. For example, 0x30000 and 0x40000 give 9 + 16 = 25.
        c.S0 = (uint)((int)c.S0 >> 16);
        long squareX = (long)(int)c.S0 * (int)c.S0;
        c.LO = (uint)squareX;
        c.HI = (uint)(squareX >> 32);
        c.A1 = c.LO;
        c.S1 = (uint)((int)c.S1 >> 16);
        long squareY = (long)(int)c.S1 * (int)c.S1;
        c.LO = (uint)squareY;
        c.HI = (uint)(squareY >> 32);
        c.V1 = memory.ReadU16(c.S2 + 30);
        // S0 becomes the ratan2 result minus the current offset 30, computed before SquareRoot0
        // overwrites V0.
        c.S0 = c.V0 - c.V1;
        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;
        c.RA = 0x801BAB68;
        SoTN_main.SquareRoot0(c, m);
        // Shifting left and then arithmetically right by 16 wraps the difference into a signed
        // 16-bit range. For example, 100 - 65500 = -65400 wraps to 136.
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        // Offset 30 moves by (difference * SquareRoot0 result) >> 4, truncated to 16 bits. With a
        // difference of 136 and a result of 5, that is 680 >> 4 = 42 added.
        long step = (long)(int)c.S0 * (int)c.V0;
        c.LO = (uint)step;
        c.HI = (uint)(step >> 32);
        c.A0 = c.S2 + 30;
        c.A1 = 0;
        c.A2 = 32;
        c.V1 = memory.ReadU16(c.S2 + 30);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + c.V1;
        memory.WriteU16(c.S2 + 30, (ushort)c.V0);
        c.RA = 0x801BAB98;
        // Calls by address through the Dispatcher, with A0 holding the address of offset 30 and A1
        // = 0, A2 = 32.
        Dispatcher.Call(c, m, 0x801BA174);
        // The record destroys itself unless the 16-bit field at S2-150 equals 54.
        c.V1 = memory.ReadU16(c.S2 - 150);
        c.V0 = 54;
        if (c.V1 != c.V0) {
            c.A0 = c.S2;
            c.RA = 0x801BABB0;
            DestroyEntity_rnz1(c, m);
        }
        L_801B9934:
        c.RA = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Updates the record in A0, which S0 holds. Setup runs while offset 44 is 0; after that, the
    /// record follows the record whose pointer is stored at its offset 128.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityCloakedKnightAura(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
        // Saves S0 and RA in a 24-byte frame that L_801B9A50 unwinds.
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            // Setup: initializes from a table, sets offset 86 to 1, the byte at 24 to 48, offsets
            // 26 and 28 to 256 and the byte at 108 to 128. It ORs 11 into the byte at 25 and bits
            // 13 and 21 into offset 52, clears offset 60 and adds 1 to offset 22.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3036;
            c.RA = 0x801BABFC;
            RNZ1_InitializeEntity(c, m);
            c.A0 = 2097152;
            c.V0 = 1;
            memory.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 48;
            memory.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 256;
            memory.WriteU16(c.S0 + 28, (ushort)c.V0);
            memory.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.S0 + 52);
            c.V1 = 128;
            memory.WriteU8(c.S0 + 108, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S0 + 25);
            c.A0 = c.A0 | 8192;
            memory.WriteU16(c.S0 + 60, (ushort)0);
            c.V0 = c.V0 | c.A0;
            memory.WriteU32(c.S0 + 52, c.V0);
            c.V0 = memory.ReadU16(c.S0 + 22);
            c.V1 = c.V1 | 11;
            memory.WriteU8(c.S0 + 25, (byte)c.V1);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
        }
        // A0 now holds the pointed-to record. Its first two 32-bit words are copied into offsets 0
        // and 4 on every update.
        c.A0 = memory.ReadU32(c.S0 + 128);
        c.V0 = memory.ReadU32(c.A0);
        memory.WriteU32(c.S0, c.V0);
        // Offsets 26 and 28 both grow by 6 per update, or by 12 when the byte at offset 134 of the
        // pointed-to record is nonzero.
        c.V0 = memory.ReadU16(c.S0 + 28);
        c.V1 = memory.ReadU32(c.A0 + 4);
        c.V0 = c.V0 + 6;
        memory.WriteU16(c.S0 + 28, (ushort)c.V0);
        memory.WriteU16(c.S0 + 26, (ushort)c.V0);
        memory.WriteU32(c.S0 + 4, c.V1);
        c.V0 = memory.ReadU8(c.A0 + 134);
        if (c.V0 != 0) {
            c.V0 = memory.ReadU16(c.S0 + 28);
            c.V0 = c.V0 + 6;
            memory.WriteU16(c.S0 + 28, (ushort)c.V0);
            memory.WriteU16(c.S0 + 26, (ushort)c.V0);
        }
        // Adding 252 to a byte subtracts 4 modulo 256. Starting from 128, the value reaches 28 on
        // the 25th update, falls below 32, and the record is destroyed.
        c.V0 = memory.ReadU8(c.S0 + 108);
        c.V0 = c.V0 + 252;
        memory.WriteU8(c.S0 + 108, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S0 + 108);
        // The record also destroys itself once the pointed-to record's 16-bit field at offset 38
        // differs from 54.
        c.V0 = (uint)(c.V0 < 32 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 54;
        }
        else {
            c.V0 = 54;
            c.V1 = memory.ReadU16(c.A0 + 38);
            if (c.V1 == c.V0) {
                goto L_801B9A50;
            }
        }
        c.A0 = c.S0;
        c.RA = 0x801BACDC;
        DestroyEntity_rnz1(c, m);
        L_801B9A50:
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Updates the record in A0, which S1 holds, as a state machine keyed on offset 44. S0 is
    /// pointed 376 bytes before S1 only on the path where offset 48 is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityCloakedKnightSword(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
        c.SP = c.SP - 40;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 32, c.RA);
        memory.WriteU32(c.SP + 28, c.S3);
        memory.WriteU32(c.SP + 24, c.S2);
        memory.WriteU32(c.SP + 16, c.S0);
        // When offset 48 is 0, the record checks bit 256 of the word at S1-324 and the field at
        // S1-338. If the bit is clear and the field equals 54, it goes straight to the state
        // dispatch. Otherwise, unless the state is already 4, it clears offset 60 and calls
        // func_801B0EF8 with A0 = 4.
        c.V0 = memory.ReadU16(c.S1 + 48);
        if (c.V0 == 0) {
            c.V0 = memory.ReadU32(c.S1 - 324);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.S0 = c.S1 - 376;
            }
            else {
                c.S0 = c.S1 - 376;
                c.V1 = memory.ReadU16(c.S1 - 338);
                c.V0 = 54;
                if (c.V1 == c.V0) {
                    goto L_801B9EB8;
                }
            }
            c.V1 = memory.ReadU16(c.S1 + 44);
            c.V0 = 4;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
                goto L_801B9F08;
            }
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            memory.WriteU16(c.S1 + 60, (ushort)0);
            c.A0 = 4;
            c.RA = 0x801BAD5C;
            func_801B0EF8(c, m);
        }
        L_801B9EB8:
        c.V1 = memory.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
        L_801B9F08:
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 25148);
            // Each known table address maps to a local label, and 0x801BAF70 maps to the exit. Any
            // other address is passed to Dispatcher.Call.
            uint target = c.V0;
            if (target == 0x801BAD88) {
                goto L_801BAD88;
            }
            if (target == 0x801BADE4) {
                goto L_801BADE4;
            }
            if (target == 0x801BAE14) {
                goto L_801BAE14;
            }
            if (target == 0x801BAEBC) {
                goto L_801BAEBC;
            }
            if (target == 0x801BAED0) {
                goto L_801BAED0;
            }
            if (target == 0x801BAF00) {
                goto L_801BAF00;
            }
            if (target == 0x801BAF70) {
                goto L_801B9C8C;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Initializes from a table and sets offset 86 to 7 and the byte at 25 to 4.
            L_801BAD88:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3048;
            c.RA = 0x801BAD98;
            RNZ1_InitializeEntity(c, m);
            c.V1 = memory.ReadU16(c.S1 + 48);
            c.V0 = 7;
            memory.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 4;
            if (c.V1 != 0) {
                memory.WriteU8(c.S1 + 25, (byte)c.V0);
            }
            else {
                memory.WriteU8(c.S1 + 25, (byte)c.V0);
                // When offset 48 is 0, creates an entity with A0 = 56 into the record at S1+188,
                // then writes 1 at S1+236, which is offset 48 of that new record.
                c.A0 = 56;
                c.A1 = c.S1 + 188;
                c.RA = 0x801BADBC;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = 1;
                memory.WriteU16(c.S1 + 236, (ushort)c.V0);
                goto L_801B9C8C;
            }
            // When offset 48 is nonzero: clears offset 86, sets the state to 8 and ORs 8192 into
            // offset 52.
            c.V0 = memory.ReadU32(c.S1 + 52);
            c.V1 = 8;
            memory.WriteU16(c.S1 + 86, (ushort)0);
            memory.WriteU16(c.S1 + 44, (ushort)c.V1);
            c.V0 = c.V0 | 8192;
            memory.WriteU32(c.S1 + 52, c.V0);
            goto L_801B9C8C;
            // Advances the state by one once the record at S0 has reached state 3 or more. The
            // shared check then destroys this record unless S1-338 equals 54.
            L_801BADE4:
            c.V0 = memory.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = memory.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            c.V1 = memory.ReadU16(c.S1 - 338);
            c.V0 = 54;
            goto L_801B9C6C;
            L_801BAE14:
            c.RA = 0x801BAE1C;
            func_801B066C(c, m);
            // dx and dy are the sign-extended differences between offsets 138/142 and 2/6. The sum
            // of their squares goes to SquareRoot0.
            c.V1 = (uint)(short)memory.ReadU16(c.S1 + 138);
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 2);
            c.S3 = c.V1 - c.V0;
            long squareX = (long)(int)c.S3 * (int)c.S3;
            c.LO = (uint)squareX;
            c.HI = (uint)(squareX >> 32);
            c.V1 = (uint)(short)memory.ReadU16(c.S1 + 142);
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 6);
            c.A1 = c.LO;
            c.S0 = c.V1 - c.V0;
            long squareY = (long)(int)c.S0 * (int)c.S0;
            c.LO = (uint)squareY;
            c.HI = (uint)(squareY >> 32);
            c.A0 = c.LO;
            c.A0 = c.A1 + c.A0;
            c.RA = 0x801BAE54;
            SoTN_main.SquareRoot0(c, m);
            c.S2 = c.V0;
            // Clamps the SquareRoot0 result to at most 56. If it is under 4, func_801B0EF8 runs
            // with A0 = 3, and A0 is then reloaded with dy for ratan2.
            c.V0 = (uint)((int)c.S2 < 57 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                c.S2 = 56;
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            }
            if (c.V0 == 0) {
                c.A0 = c.S0;
            }
            else {
                c.A0 = c.S0;
                c.A0 = 3;
                c.RA = 0x801BAE7C;
                func_801B0EF8(c, m);
                c.A0 = c.S0;
            }
            // The ratan2 angle is sign-extended to 16 bits. Offset 8 receives clamp * rcos(angle)
            // and offset 12 receives clamp * rsin(angle).
            c.A1 = c.S3;
            c.RA = 0x801BAE88;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801BAE98;
            SoTN_main.rcos(c, m);
            long velocityX = (long)(int)c.S2 * (int)c.V0;
            c.LO = (uint)velocityX;
            c.HI = (uint)(velocityX >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            memory.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801BAEAC;
            SoTN_main.rsin(c, m);
            long velocityY = (long)(int)c.S2 * (int)c.V0;
            c.LO = (uint)velocityY;
            c.HI = (uint)(velocityY >> 32);
            c.V0 = c.LO;
            memory.WriteU32(c.S1 + 12, c.V0);
            goto L_801B9C8C;
            // Copies offsets 138 and 142 straight into offsets 2 and 6.
            L_801BAEBC:
            c.V0 = memory.ReadU16(c.S1 + 138);
            c.V1 = memory.ReadU16(c.S1 + 142);
            memory.WriteU16(c.S1 + 2, (ushort)c.V0);
            memory.WriteU16(c.S1 + 6, (ushort)c.V1);
            goto L_801B9C8C;
            L_801BAED0:
            c.V0 = memory.ReadU32(c.S1 + 52);
            // ORs the top two bits (3221225472) into offset 52, then after func_801B066C adds 8192
            // to the 32-bit offset 12 and 128 to offset 30 on every update.
            c.V1 = 3221225472;
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 52, c.V0);
            c.RA = 0x801BAEE4;
            func_801B066C(c, m);
            c.V0 = memory.ReadU32(c.S1 + 12);
            c.V1 = memory.ReadU16(c.S1 + 30);
            c.V0 = c.V0 + 8192;
            c.V1 = c.V1 + 128;
            memory.WriteU32(c.S1 + 12, c.V0);
            memory.WriteU16(c.S1 + 30, (ushort)c.V1);
            goto L_801B9C8C;
            L_801BAF00:
            c.S0 = memory.ReadU16(c.S1 - 158);
            c.V0 = memory.ReadU16(c.S1 - 128);
            c.V1 = memory.ReadU16(c.S1 - 186);
            c.A1 = memory.ReadU16(c.S1 - 182);
            c.S0 = c.S0 + 1024;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            memory.WriteU16(c.S1 + 60, (ushort)c.V0);
            memory.WriteU16(c.S1 + 2, (ushort)c.V1);
            memory.WriteU16(c.S1 + 6, (ushort)c.A1);
            c.RA = 0x801BAF30;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Stores (3 * rcos) >> 9 as 16 bits. The low 16 bits of a logical and an arithmetic
            // shift by 9 agree, so 4096 gives 24 and -4096 gives -24.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 >> 9;
            memory.WriteU16(c.S1 + 16, (ushort)c.V1);
            c.RA = 0x801BAF48;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 >> 9;
            memory.WriteU16(c.S1 + 18, (ushort)c.V1);
            // Sets up the shared check so this state destroys the record unless S1-150 equals 56.
            c.V1 = memory.ReadU16(c.S1 - 150);
            c.V0 = 56;
            // Shared destroy check. V1 holds the field that was read and V0 the value it must
            // equal.
            L_801B9C6C:
            if (c.V1 != c.V0) {
                c.A0 = c.S1;
                c.RA = 0x801BAF70;
                DestroyEntity_rnz1(c, m);
            }
        }
        L_801B9C8C:
        c.RA = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Updates the record in A0, which S1 holds. While two 16-bit globals lie inside ranges set by
    /// a table row, it periodically allocates and configures a new record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityMedusaHeadSpawner(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 24, c.S2);
        // S2 points at a 12-byte table row chosen by the byte at offset 48: ((b << 1) + b) << 2 =
        // 12b, so b = 2 selects the row 24 bytes in. S0 points at a fixed 16-bit global.
        c.S2 = 2149056512;
        c.S2 = c.S2 + 7988;
        c.A0 = 2149187584;
        c.A0 = c.A0 + 25184;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = 2147942400;
        c.S0 = c.S0 + 12434;
        memory.WriteU32(c.SP + 28, c.RA);
        c.V0 = memory.ReadU8(c.S1 + 48);
        c.A1 = (uint)(short)memory.ReadU16(c.S0);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.S2 = c.V1 + c.S2;
        c.RA = 0x801BAFDC;
        // FntPrint receives a fixed address in A0 and the sign-extended global in A1.
        SoTN_main.FntPrint(c, m);
        // If bit 256 of offset 52 is set, the record destroys itself and does nothing else.
        c.V0 = memory.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.A0 = c.S1;
            c.RA = 0x801BAFF8;
            DestroyEntity_rnz1(c, m);
        }
        else {
            c.V0 = memory.ReadU16(c.S1 + 44);
            if (c.V0 == 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2868;
                c.RA = 0x801BB020;
                RNZ1_InitializeEntity(c, m);
                c.V0 = memory.ReadU32(c.S1 + 52);
                // After setup, ANDs offset 52 with 4294959103, which clears bit 13.
                c.V1 = 4294959103;
                c.V0 = c.V0 & c.V1;
                memory.WriteU32(c.S1 + 52, c.V0);
            }
            // Continues only while the global lies between row[0] and row[2] inclusive, as signed
            // values, and the second global lies between 32 and 192 inclusive.
            c.V1 = (uint)(short)memory.ReadU16(c.S0);
            c.V0 = (uint)(short)memory.ReadU16(c.S2);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 2);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = 2147942400;
                    c.A0 = c.A0 + 13278;
                    c.V1 = (uint)(short)memory.ReadU16(c.A0);
                    c.V0 = (uint)((int)c.V1 < 32 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = (uint)((int)c.V1 < 193 ? 1 : 0);
                    }
                    else {
                        c.V0 = (uint)((int)c.V1 < 193 ? 1 : 0);
                        if (c.V0 != 0) {
                            // Offset 124 is a countdown. While it is nonzero it is decremented and
                            // stored, and allocation waits.
                            c.V0 = memory.ReadU16(c.S1 + 124);
                            if (c.V0 == 0) {
                                c.A0 = c.A0 + 24058;
                            }
                            else {
                                c.A0 = c.A0 + 24058;
                                c.V0 = memory.ReadU16(c.S1 + 124);
                                c.V0 = c.V0 - 1;
                                goto L_801BBFF8;
                            }
                            // A1 = A0 + row[6] * 188, computed as (((v * 3) << 4) - v) << 2. For
                            // example, row[6] = 2 gives 376.
                            c.V0 = (uint)(short)memory.ReadU16(c.S2 + 6);
                            c.A1 = c.V0 << 1;
                            c.A1 = c.A1 + c.V0;
                            c.A1 = c.A1 << 4;
                            c.A1 = c.A1 - c.V0;
                            c.A1 = c.A1 << 2;
                            c.A1 = c.A1 + c.A0;
                            c.RA = 0x801BB0C0;
                            RNZ1_AllocEntity(c, m);
                            c.S0 = c.V0;
                            // On a nonzero result from RNZ1_AllocEntity, the new record is passed
                            // to DestroyEntity_rnz1 first and then filled in.
                            if (c.S0 != 0) {
                                c.A0 = c.S0;
                                c.RA = 0x801BB0D4;
                                DestroyEntity_rnz1(c, m);
                                c.RA = 0x801BB0DC;
                                // If rand() & 15 is below row[8], offset 38 of the new record
                                // becomes 60 with the first address at offset 40; otherwise it
                                // becomes 59 with the second.
                                SoTN_main.rand(c, m);
                                c.V1 = (uint)(short)memory.ReadU16(c.S2 + 8);
                                c.V0 = c.V0 & 15;
                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = 60;
                                }
                                else {
                                    c.V0 = 60;
                                    memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                                    c.V0 = 2149318656;
                                    c.V0 = c.V0 - 20132;
                                    memory.WriteU32(c.S0 + 40, c.V0);
                                    goto L_801BBFE8;
                                }
                                c.V0 = 59;
                                memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                                c.V0 = 2149318656;
                                c.V0 = c.V0 - 20096;
                                memory.WriteU32(c.S0 + 40, c.V0);
                                // Copies row[10] into the new record's offset 36 and reloads the
                                // countdown from row[4].
                                L_801BBFE8:
                                c.V0 = memory.ReadU16(c.S2 + 10);
                                memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                                c.V0 = memory.ReadU16(c.S2 + 4);
                                memory.WriteU16(c.S1 + 124, (ushort)c.V0);
                                goto L_801BBFF4;
                            }
                            // When allocation returns 0, the countdown goes from 0 to 1. The next
                            // update decrements it back to 0, so allocation is retried every other
                            // update.
                            c.V0 = memory.ReadU16(c.S1 + 124);
                            c.V0 = c.V0 + 1;
                            L_801BBFF8:
                            memory.WriteU16(c.S1 + 124, (ushort)c.V0);
                        }
                    }
                }
            }
        }
        L_801BBFF4:
        c.RA = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Writes 1 to the 16-bit offset 48 of the record in A0 and calls func_801BB180 with A0
    /// unchanged, so setup there picks the table at +3072.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BB15C(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
        c.SP = c.SP - 24;
        c.V0 = 1;
        memory.WriteU32(c.SP + 16, c.RA);
        memory.WriteU16(c.A0 + 48, (ushort)c.V0);
        c.RA = 0x801BB170;
        func_801BB180(c, m);
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Updates the record in A0, which S0 holds. S1 points at a fixed global record whose offsets 2
    /// and 6 are read during setup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BB180(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        // When bit 256 of offset 52 is set, RNZ1_EntityExplosionSpawn runs with A0 = A1 = 0 and
        // the method exits.
        c.V0 = memory.ReadU32(c.S0 + 52);
        c.S1 = 2147942400;
        c.S1 = c.S1 + 13272;
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            c.A0 = 0;
        }
        else {
            c.A0 = 0;
            c.A1 = 0;
            c.RA = 0x801BB1B4;
            RNZ1_EntityExplosionSpawn(c, m);
            goto L_801BB27C;
        }
        c.V0 = memory.ReadU16(c.S0 + 44);
        if (c.V0 != 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8084;
            c.A1 = c.S0;
            c.RA = 0x801BB1DC;
            RNZ1_AnimateEntity(c, m);
            // While the 32-bit offset 12 is positive, offset 86 grows by 2 per update.
            c.V0 = memory.ReadU32(c.S0 + 12);
            if ((int)c.V0 > 0) {
                c.V0 = memory.ReadU16(c.S0 + 86);
                c.V0 = c.V0 + 2;
                memory.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            // Adds the sign-extended offset 128 to offset 12 and stores the signed sum. V1 is
            // negated only for the magnitude test that follows.
            c.V0 = (uint)(short)memory.ReadU16(c.S0 + 128);
            c.V1 = memory.ReadU32(c.S0 + 12);
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0;
            if ((int)c.V1 >= 0) {
                memory.WriteU32(c.S0 + 12, c.V1);
            }
            else {
                memory.WriteU32(c.S0 + 12, c.V1);
                c.V1 = 0 - c.V1;
            }
            // Once the magnitude exceeds 131072 | 32767 = 163839, offset 128 is negated, so the
            // value in offset 12 swings back and forth.
            c.V0 = 131072;
            c.V0 = c.V0 | 32767;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = memory.ReadU16(c.S0 + 128);
                c.V0 = 0 - c.V0;
                memory.WriteU16(c.S0 + 128, (ushort)c.V0);
            }
            c.RA = 0x801BB248;
            func_801B066C(c, m);
        }
        else {
            // Setup initializes from the table at +3072 when offset 48 is nonzero, and from the
            // one at +3060 otherwise.
            c.V0 = memory.ReadU16(c.S0 + 48);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3072;
            if (c.V0 == 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3060;
            }
            c.RA = 0x801BB274;
            RNZ1_InitializeEntity(c, m);
            // Offset 6 is copied from the global record and then overwritten with (Random_rnz1() &
            // 127) + 64, a value from 64 to 191.
            c.V0 = memory.ReadU16(c.S1 + 6);
            memory.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.RA = 0x801BB280;
            Random_rnz1(c, m);
            c.V0 = c.V0 & 127;
            c.V0 = c.V0 + 64;
            memory.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V1 = (uint)(short)memory.ReadU16(c.S1 + 2);
            c.V0 = (uint)((int)c.V1 < 80 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)((int)c.V1 < 177 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)c.V1 < 177 ? 1 : 0);
                if (c.V0 != 0) {
                    c.RA = 0x801BB2B0;
                    SoTN_main.rand(c, m);
                }
            }
            // Random_rnz1() & 1, shifted left by 3, selects one of two 8-byte rows. Offset 8 takes
            // the 32-bit word at row+0, offset 2 the field at row+4, and offset 20 the field at
            // row+6.
            c.RA = 0x801BB2B8;
            Random_rnz1(c, m);
            c.V1 = c.V0 & 1;
            c.V1 = c.V1 << 3;
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU16(c.At + 8096);
            memory.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU32(c.At + 8092);
            memory.WriteU32(c.S0 + 8, c.V0);
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU16(c.At + 8098);
            memory.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.RA = 0x801BB2FC;
            // Offset 12 = 163840 - (r & 15) * 20480, with ((v << 2) + v) << 12 = 20480v. So r = 0
            // gives 163840, r = 8 gives 0 and r = 15 gives -143360.
            Random_rnz1(c, m);
            c.A0 = 131072;
            c.A0 = c.A0 | 32768;
            c.V0 = c.V0 & 15;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 12;
            c.A0 = c.A0 - c.V1;
            // A positive start stores -10240 (4294957056) in offset 128; zero or negative stores
            // 10240. For example, r = 3 gives 102400 and -10240.
            if ((int)c.A0 <= 0) {
                memory.WriteU32(c.S0 + 12, c.A0);
            }
            else {
                memory.WriteU32(c.S0 + 12, c.A0);
                c.V0 = 4294957056;
                goto L_801BB474;
            }
            c.V0 = 10240;
            L_801BB474:
            memory.WriteU16(c.S0 + 128, (ushort)c.V0);
        }
        // Common exit that restores RA, S1 and S0 and releases the 32-byte frame.
        L_801BB27C:
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
