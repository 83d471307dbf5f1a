/*
 * Runs a step machine for an entity record whose step number is the halfword at offset 44, working
 * on a register context and emulated memory rather than on locals. Step 0 calls
 * InitializeEntity_no2. Step 1 asks a function pointer held in memory for an index and turns it
 * into a table address with a 52-byte stride. Step 2 claims two primitives through
 * FindFirstUnkPrim2_no2 and seeds their linked records, and step 3 moves both each call until the
 * counter at offset 128 passes 129, when DestroyEntity_no2 removes the entity. func_801C53AC_no2
 * is a separate two-step updater for one primitive, whose step is kept in its linked record at
 * offset 36.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBloodSplatter_no2(CpuContext c, IMemory m)
        {
            // The memory interface is cast to PSMemory for its sized reads and writes; every field
            // below is reached as an offset from an address held in a register.
            PSMemory psm = (PSMemory)m;
            // Opens a 32-byte stack frame with S1, RA and S0 stored at offsets 20, 24 and 16;
            // label_1 reloads them, so the nested calls that overwrite RA and S0 leave the
            // caller's values intact.
            c.SP -= 32u;
            psm.WriteU32(c.SP + 20u, c.S1);
            // S1 holds the entity address for the whole method, because A0 is reused as the
            // argument register for each call.
            c.S1 = c.A0;
            psm.WriteU32(c.SP + 24u, c.RA);
            psm.WriteU32(c.SP + 16u, c.S0);
            // The halfword at entity offset 44 is the step number: 1 goes to the table lookup, 0
            // to initialization, 2 to primitive setup, 3 to the per-call update, and any other
            // value straight to the epilogue.
            c.V1 = psm.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto label_1;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto label_0;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) goto label_1;
                    goto label_3;
                }
                // Step 0 passes a fixed base plus 2104 to InitializeEntity_no2 and then returns
                // without changing the step number here.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2104u;  // addiu  $a0, $a0, 2104
                c.RA = 0x801C35FCu;
                InitializeEntity_no2(c, m);
                goto label_1;
            }
            // Step 1 calls the function pointer stored at the fixed address below through
            // Dispatcher.Call, with A0 = 4 and A1 = 8; the result comes back in V0.
            c.A0 = 4u;  // addiu  $a0, $zero, 4
            c.V0 = 2147745792u;
            c.V0 = psm.ReadU32(c.V0 - 14408u);
            c.A1 = 8u;  // addiu  $a1, $zero, 8
            c.RA = 0x801C361Cu;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left and then arithmetic right by 16 sign-extends the low halfword, so a
            // return of 0x0000FFFF becomes -1 and 0x00000003 stays 3.
            c.V0 = c.V0 << 16;  // sll  $v0, $v0, 16
            c.A1 = (uint)(((int)c.V0) >> 16);  // sra  $a1, $v0, 16
            c.V0 = uint.MaxValue;  // addiu  $v0, $zero, -1
            // A result of -1 skips all setup and jumps to label_4, which destroys the entity.
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;  // sll  $v0, $a1, 1
                goto label_4;
            }
            // These shifts and adds compute A1 * 52: A1*2 + A1 = 3*A1, <<2 = 12*A1, + A1 = 13*A1,
            // <<2 = 52*A1. For A1 = 3 this adds 156 bytes to the table base.
            c.V0 = c.A1 << 1;  // sll  $v0, $a1, 1
            c.V0 = c.V0 + c.A1;  // addu  $v0, $v0, $a1
            c.V0 = c.V0 << 2;  // sll  $v0, $v0, 2
            c.V0 = c.V0 + c.A1;  // addu  $v0, $v0, $a1
            c.V0 = c.V0 << 2;  // sll  $v0, $v0, 2
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;  // addiu  $v1, $v1, 28652
            c.S0 = c.V0 + c.V1;  // addu  $s0, $v0, $v1
            c.A0 = psm.ReadU16(c.S1 + 44u);
            c.V0 = psm.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;  // lui  $v1, 128
            // The sign-extended index goes to offset 100 and the derived table address to offset
            // 124, which step 2 passes to FindFirstUnkPrim2_no2.
            psm.WriteU32(c.S1 + 100u, c.A1);
            psm.WriteU32(c.S1 + 124u, c.S0);
            c.A0 = c.A0 + 1u;  // addiu  $a0, $a0, 1
            // ORs bit 23 (0x800000) into the flags word at offset 52 without disturbing the other
            // bits, then advances the step to 2.
            c.V0 = c.V0 | c.V1;  // or  $v0, $v0, $v1
            psm.WriteU32(c.S1 + 52u, c.V0);
            psm.WriteU16(c.S1 + 44u, (ushort)(c.A0 & 0xFFFFu));
            goto label_1;
            label_0:
            c.A0 = psm.ReadU32(c.S1 + 124u);
            c.A1 = 2u;  // addiu  $a1, $zero, 2
            c.RA = 0x801C3680u;
            FindFirstUnkPrim2_no2(c, m);
            c.S0 = c.V0;
            c.A0 = c.S0;
            if (c.S0 == 0u) goto label_5;
            // The first primitive's address is kept at offset 140 for step 3, and UnkPolyFunc2_no2
            // runs on it before its fields are filled.
            psm.WriteU32(c.S1 + 140u, c.S0);
            c.RA = 0x801C3694u;
            UnkPolyFunc2_no2(c, m);
            c.V1 = 48u;  // addiu  $v1, $zero, 48
            psm.WriteU8(c.S0 + 13u, (byte)(c.V1 & 0xFFu));
            psm.WriteU8(c.S0 + 37u, (byte)(c.V1 & 0xFFu));
            // The primitive's first word addresses a linked record. V1 is loaded here, before the
            // byte writes, and then used for the record's offset-42 byte.
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 26u;  // addiu  $v0, $zero, 26
            psm.WriteU16(c.S0 + 26u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 439u;  // addiu  $v0, $zero, 439
            psm.WriteU16(c.S0 + 14u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 80u;  // addiu  $v0, $zero, 80
            psm.WriteU8(c.S0 + 12u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.S0 + 24u, (byte)(c.V0 & 0xFFu));
            c.V0 = 64u;  // addiu  $v0, $zero, 64
            psm.WriteU8(c.S0 + 36u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.S0 + 48u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.S0 + 25u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.S0 + 49u, (byte)(c.V0 & 0xFFu));
            c.V0 = 96u;  // addiu  $v0, $zero, 96
            psm.WriteU8(c.V1 + 42u, (byte)(c.V0 & 0xFFu));
            c.V1 = psm.ReadU32(c.S0);
            // Copies the entity halfwords at offsets 2 and 6 into record offsets 20 and 10, so the
            // record starts from the entity's values.
            c.V0 = psm.ReadU16(c.S1 + 2u);
            psm.WriteU16(c.V1 + 20u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.S1 + 6u);
            psm.WriteU16(c.V1 + 10u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = psm.ReadU32(c.S0);
            c.V1 = 16u;  // addiu  $v1, $zero, 16
            psm.WriteU16(c.V0 + 28u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = psm.ReadU32(c.S0);
            psm.WriteU16(c.V0 + 30u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 4294942720u;  // addiu  $v0, $zero, -24576
            psm.WriteU32(c.V1 + 16u, c.V0);
            // The entity halfword at offset 20 picks the sign. A nonzero value stores 40960 and
            // +512 and moves record offset 20 by +4; zero stores -40960 and -512 and moves it by
            // -4.
            c.V0 = psm.ReadU16(c.S1 + 20u);
            if (c.V0 == 0u) goto label_6;
            c.V0 = 40960u;
            c.V1 = psm.ReadU32(c.S0);
            psm.WriteU32(c.V1 + 12u, c.V0);
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 512u;  // addiu  $v0, $zero, 512
            psm.WriteU16(c.V1 + 26u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 20u);
            c.V0 = c.V0 + 4u;  // addiu  $v0, $v0, 4
            goto label_7;
            label_6:
            c.V1 = 4294901760u;  // lui  $v1, 65535
            c.V0 = psm.ReadU32(c.S0);
            c.V1 = c.V1 | 24576u;  // ori  $v1, $v1, 24576
            psm.WriteU32(c.V0 + 12u, c.V1);
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 4294966784u;  // addiu  $v0, $zero, -512
            psm.WriteU16(c.V1 + 26u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 20u);
            c.V0 = c.V0 - 4u;  // addiu  $v0, $v0, -4
            label_7:
            psm.WriteU16(c.V1 + 20u, (ushort)(c.V0 & 0xFFFFu));
            // Primitive offset 50 gets 6, and offset 38 gets the entity's offset-36 halfword plus
            // 2.
            c.V0 = psm.ReadU16(c.S1 + 36u);
            c.V1 = 6u;  // addiu  $v1, $zero, 6
            psm.WriteU16(c.S0 + 50u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = c.V0 + 2u;  // addiu  $v0, $v0, 2
            psm.WriteU16(c.S0 + 38u, (ushort)(c.V0 & 0xFFFFu));
            label_5:
            c.A0 = psm.ReadU32(c.S1 + 124u);
            c.A1 = 2u;  // addiu  $a1, $zero, 2
            c.RA = 0x801C37B0u;
            FindFirstUnkPrim2_no2(c, m);
            c.S0 = c.V0;
            c.A0 = c.S0;
            if (c.S0 == 0u) goto label_8;
            psm.WriteU32(c.S1 + 144u, c.S0);
            c.RA = 0x801C37C4u;
            UnkPolyFunc2_no2(c, m);
            c.V1 = 64u;  // addiu  $v1, $zero, 64
            psm.WriteU8(c.S0 + 25u, (byte)(c.V1 & 0xFFu));
            psm.WriteU8(c.S0 + 49u, (byte)(c.V1 & 0xFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 26u;  // addiu  $v0, $zero, 26
            psm.WriteU16(c.S0 + 26u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 439u;  // addiu  $v0, $zero, 439
            psm.WriteU16(c.S0 + 14u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 32u;  // addiu  $v0, $zero, 32
            psm.WriteU8(c.S0 + 12u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.S0 + 24u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.S0 + 36u, (byte)(0));
            psm.WriteU8(c.S0 + 48u, (byte)(0));
            psm.WriteU8(c.S0 + 13u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.S0 + 37u, (byte)(c.V0 & 0xFFu));
            c.V0 = psm.ReadU16(c.S1 + 2u);
            psm.WriteU16(c.V1 + 20u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.S1 + 6u);
            psm.WriteU16(c.V1 + 10u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 8u;  // addiu  $v0, $zero, 8
            psm.WriteU16(c.V1 + 28u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 16u;  // addiu  $v0, $zero, 16
            psm.WriteU16(c.V1 + 30u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 128u;  // addiu  $v0, $zero, 128
            psm.WriteU8(c.V1 + 42u, (byte)(c.V0 & 0xFFu));
            c.V1 = psm.ReadU32(c.S0);
            // The second record's offset-16 word starts at -32768, against -24576 for the first.
            c.V0 = 4294934528u;  // addiu  $v0, $zero, -32768
            psm.WriteU32(c.V1 + 16u, c.V0);
            // Same sign choice as above, using 49152 or 0xFFFF4000 (-49152) and ±512; unlike the
            // first primitive, record offset 20 is not nudged.
            c.V0 = psm.ReadU16(c.S1 + 20u);
            if (c.V0 == 0u) goto label_9;
            c.V0 = 49152u;
            c.V1 = psm.ReadU32(c.S0);
            psm.WriteU32(c.V1 + 12u, c.V0);
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 512u;  // addiu  $v0, $zero, 512
            goto label_10;
            label_9:
            c.V1 = 4294901760u;  // lui  $v1, 65535
            c.V0 = psm.ReadU32(c.S0);
            c.V1 = c.V1 | 16384u;  // ori  $v1, $v1, 16384
            psm.WriteU32(c.V0 + 12u, c.V1);
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 4294966784u;  // addiu  $v0, $zero, -512
            label_10:
            psm.WriteU16(c.V1 + 26u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = psm.ReadU16(c.S1 + 36u);
            c.V1 = 6u;  // addiu  $v1, $zero, 6
            psm.WriteU16(c.S0 + 50u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = c.V0 + 2u;  // addiu  $v0, $v0, 2
            psm.WriteU16(c.S0 + 38u, (ushort)(c.V0 & 0xFFFFu));
            label_8:
            c.V0 = psm.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;  // addiu  $v0, $v0, 1
            psm.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFFu));
            goto label_1;
            label_3:
            c.S0 = psm.ReadU32(c.S1 + 140u);
            c.A0 = c.S0;
            c.RA = 0x801C38C4u;
            UnkPrimHelper_no2(c, m);
            // When bit 0 of the word at this fixed address is set, record offsets 28 and 30 each
            // grow by 1 and primitive offset 14 becomes 439; otherwise offset 14 becomes 365.
            c.V0 = 2147745792u;
            c.V0 = psm.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto label_11;
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 28u);
            c.V0 = c.V0 + 1u;  // addiu  $v0, $v0, 1
            psm.WriteU16(c.V1 + 28u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 30u);
            c.V0 = c.V0 + 1u;  // addiu  $v0, $v0, 1
            psm.WriteU16(c.V1 + 30u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 439u;  // addiu  $v0, $zero, 439
            goto label_12;
            label_11:
            c.V0 = 365u;  // addiu  $v0, $zero, 365
            label_12:
            psm.WriteU16(c.S0 + 14u, (ushort)(c.V0 & 0xFFFFu));
            // Adds 3072 to the record's offset-16 word on each call, so from the -24576 set in
            // step 2 it reaches 0 after 8 calls.
            c.V0 = psm.ReadU32(c.S0);
            c.V1 = psm.ReadU32(c.V0 + 16u);
            c.V1 = c.V1 + 3072u;  // addiu  $v1, $v1, 3072
            psm.WriteU32(c.V0 + 16u, c.V1);
            // The offset-26 halfword moves by +24 or -24 following the entity's offset-20 flag,
            // the same sign used when it was seeded with ±512.
            c.V0 = psm.ReadU16(c.S1 + 20u);
            if (c.V0 == 0) goto label_13;
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 26u);
            c.V0 = c.V0 + 24u;  // addiu  $v0, $v0, 24
            goto label_14;
            label_13:
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 26u);
            c.V0 = c.V0 - 24u;  // addiu  $v0, $v0, -24
            label_14:
            psm.WriteU16(c.V1 + 26u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7132u;  // addiu  $a0, $a0, 7132
            // Adding 254 to a byte subtracts 2 modulo 256, so the offset-42 byte goes 96, 94, 92
            // and onward with no clamp.
            c.V0 = psm.ReadU8(c.V1 + 42u);
            c.A1 = c.S0;
            c.V0 = c.V0 + 254u;  // addiu  $v0, $v0, 254
            psm.WriteU8(c.V1 + 42u, (byte)(c.V0 & 0xFFu));
            // UpdateAnimation_no2 receives a fixed base plus 7132 and the primitive; a zero return
            // sends the primitive to UnkPolyFunc0_no2.
            c.RA = 0x801C3990u;
            UpdateAnimation_no2(c, m);
            if (c.V0 != 0u) goto label_15;
            c.A0 = c.S0;
            c.RA = 0x801C39A0u;
            UnkPolyFunc0_no2(c, m);
            label_15:
            c.S0 = psm.ReadU32(c.S1 + 144u);
            c.A0 = c.S0;
            c.RA = 0x801C39ACu;
            UnkPrimHelper_no2(c, m);
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 28u);
            c.V0 = c.V0 + 2u;  // addiu  $v0, $v0, 2
            psm.WriteU16(c.V1 + 28u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 30u);
            c.V0 = c.V0 + 2u;  // addiu  $v0, $v0, 2
            psm.WriteU16(c.V1 + 30u, (ushort)(c.V0 & 0xFFFFu));
            // Once the primitive's byte at offset 19 is 4 or more, record offset 30 is set back to
            // 16 after its increase; below 4 it keeps growing.
            c.V0 = psm.ReadU8(c.S0 + 19u);
            c.V0 = (c.V0 < 4u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 16u;  // addiu  $v0, $zero, 16
            }
            else
            {
                c.V0 = 16u;  // addiu  $v0, $zero, 16
                c.V1 = psm.ReadU32(c.S0);
                psm.WriteU16(c.V1 + 30u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.V0 = psm.ReadU32(c.S0);
            c.V1 = psm.ReadU8(c.V0 + 42u);
            // Adding 253 subtracts 3 modulo 256, and a result of 241 or more is treated as having
            // wrapped below zero and is reset to 0. From 128 the byte reaches 2 after 42 calls,
            // then 255 on the next, which becomes 0.
            c.V1 = c.V1 + 253u;  // addiu  $v1, $v1, 253
            psm.WriteU8(c.V0 + 42u, (byte)(c.V1 & 0xFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU8(c.V1 + 42u);
            c.V0 = (c.V0 < 241u) ? 1u : 0u;
            if (c.V0 != 0u) goto label_17;
            psm.WriteU8(c.V1 + 42u, (byte)(0));
            label_17:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7156u;  // addiu  $a0, $a0, 7156
            c.A1 = c.S0;
            c.RA = 0x801C3A44u;
            UpdateAnimation_no2(c, m);
            if (c.V0 != 0u) goto label_18;
            c.A0 = c.S0;
            c.RA = 0x801C3A54u;
            UnkPolyFunc0_no2(c, m);
            label_18:
            c.V0 = psm.ReadU16(c.S1 + 128u);
            c.V1 = c.V0 + 1u;  // addiu  $v1, $v0, 1
            c.V0 = c.V0 << 16;  // sll  $v0, $v0, 16
            c.V0 = (uint)(((int)c.V0) >> 16);  // sra  $v0, $v0, 16
            c.V0 = ((int)c.V0 < 129) ? 1u : 0u;
            if (c.V0 == 0u) goto label_19;
            psm.WriteU16(c.S1 + 128u, (ushort)(c.V1 & 0xFFFFu));
            goto label_1;
            label_19:
            psm.WriteU16(c.S1 + 128u, (ushort)(c.V1 & 0xFFFFu));
            label_4:
            c.A0 = c.S1;
            c.RA = 0x801C3A7Cu;
            DestroyEntity_no2(c, m);
            label_1:
            c.RA = psm.ReadU32(c.SP + 24u);
            c.S1 = psm.ReadU32(c.SP + 20u);
            c.S0 = psm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Two-step updater for one primitive passed in A0. The step byte is at offset 36 of the
        /// record addressed by the primitive's first word: 0 means setup, 1 means motion, and other
        /// values return at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C53AC_no2(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            // A 24-byte frame holds S0 and RA, and S0 keeps the primitive address across the
            // helper calls.
            c.SP -= 24u;
            psm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP + 20u, c.RA);
            c.V0 = psm.ReadU32(c.S0);
            c.V1 = psm.ReadU8(c.V0 + 36u);
            if (c.V1 == 0u) goto label_0;
            c.V0 = 1u;
            if (c.V1 != c.V0) goto label_1;
            goto label_2;
            label_0:
            c.V0 = 18u;  // addiu  $v0, $zero, 18
            psm.WriteU16(c.S0 + 26u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 365u;  // addiu  $v0, $zero, 365
            psm.WriteU16(c.S0 + 14u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 80u;  // addiu  $v0, $zero, 80
            psm.WriteU8(c.S0 + 12u, (byte)(c.V0 & 0xFFu));
            // Bytes 12 and 24 are read back right after being written, so offsets 36 and 48
            // receive the same 80 and 96.
            c.V1 = psm.ReadU8(c.S0 + 12u);
            c.V0 = 96u;  // addiu  $v0, $zero, 96
            psm.WriteU8(c.S0 + 24u, (byte)(c.V0 & 0xFFu));
            c.A0 = psm.ReadU8(c.S0 + 24u);
            c.V0 = 239u;  // addiu  $v0, $zero, 239
            psm.WriteU8(c.S0 + 25u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.S0 + 13u, (byte)(c.V0 & 0xFFu));
            c.V0 = 255u;  // addiu  $v0, $zero, 255
            psm.WriteU8(c.S0 + 49u, (byte)(c.V0 & 0xFFu));
            psm.WriteU8(c.S0 + 37u, (byte)(c.V0 & 0xFFu));
            c.V0 = psm.ReadU32(c.S0);
            psm.WriteU8(c.S0 + 36u, (byte)(c.V1 & 0xFFu));
            c.V1 = 16u;  // addiu  $v1, $zero, 16
            psm.WriteU8(c.S0 + 48u, (byte)(c.A0 & 0xFFu));
            psm.WriteU16(c.V0 + 28u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = psm.ReadU32(c.S0);
            psm.WriteU16(c.V0 + 30u, (ushort)(c.V1 & 0xFFFFu));
            // The word at this fixed address is used as an entity address, and its halfwords at
            // offsets 2 and 6 seed record offsets 20 and 10.
            c.V1 = 2147942400u;
            c.V1 = psm.ReadU32(c.V1 - 15432u);
            c.A0 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 2u);
            psm.WriteU16(c.A0 + 20u, (ushort)(c.V0 & 0xFFFFu));
            c.A0 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 6u);
            psm.WriteU16(c.A0 + 10u, (ushort)(c.V0 & 0xFFFFu));
            // When that entity's offset-20 halfword is zero, record offset 20 moves by +8;
            // otherwise it moves by -8.
            c.V0 = psm.ReadU16(c.V1 + 20u);
            if (c.V0 != 0) goto label_3;
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 20u);
            c.V0 = c.V0 + 8u;  // addiu  $v0, $v0, 8
            goto label_4;
            label_3:
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU16(c.V1 + 20u);
            c.V0 = c.V0 - 8u;  // addiu  $v0, $v0, -8
            label_4:
            psm.WriteU16(c.V1 + 20u, (ushort)(c.V0 & 0xFFFFu));
            // The record's own byte at offset 40 selects 16384 when nonzero or -16384 when zero
            // for its offset-12 word.
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU8(c.V1 + 40u);
            if (c.V0 != 0) goto label_5;
            c.V0 = 4294950912u;  // addiu  $v0, $zero, -16384
            goto label_6;
            label_5:
            c.V0 = 16384u;  // addiu  $v0, $zero, 16384
            label_6:
            psm.WriteU32(c.V1 + 12u, c.V0);
            c.V1 = psm.ReadU32(c.S0);
            // 0xFFFE0000 is -131072, the starting value that the motion step counts up from.
            c.V0 = 4294836224u;  // lui  $v0, 65534
            psm.WriteU32(c.V1 + 16u, c.V0);
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = 128u;  // addiu  $v0, $zero, 128
            psm.WriteU8(c.V1 + 42u, (byte)(c.V0 & 0xFFu));
            // Offset 38 becomes the entity's offset-36 halfword plus 1, and the record's step byte
            // is set to 1, so the next call takes the motion branch.
            c.V0 = 2147942400u;
            c.V0 = psm.ReadU32(c.V0 - 15432u);
            c.V0 = psm.ReadU16(c.V0 + 36u);
            c.V1 = 2u;  // addiu  $v1, $zero, 2
            psm.WriteU16(c.S0 + 50u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = c.V0 + 1u;  // addiu  $v0, $v0, 1
            psm.WriteU16(c.S0 + 38u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 1u;  // addiu  $v0, $zero, 1
            psm.WriteU8(c.V1 + 36u, (byte)(c.V0 & 0xFFu));
            goto label_1;
            label_2:
            c.A0 = c.S0;
            c.RA = 0x801C3C00u;
            UnkPrimHelper_no2(c, m);
            c.V1 = psm.ReadU32(c.S0);
            c.V0 = psm.ReadU32(c.V1 + 16u);
            c.V0 = c.V0 + 8192u;  // addiu  $v0, $v0, 8192
            psm.WriteU32(c.V1 + 16u, c.V0);
            c.V0 = psm.ReadU32(c.S0);
            c.V1 = psm.ReadU32(c.V0 + 16u);
            c.V0 = 131072u;  // lui  $v0, 2
            // Signed comparison against 131072 (0x20000). Starting from -131072 it takes 32 calls
            // to reach exactly 131072, so UnkPolyFunc0_no2 first runs on the 33rd call, at 139264,
            // and again on each later call while the value stays above.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0) goto label_1;
            c.A0 = c.S0;
            c.RA = 0x801C3C3Cu;
            UnkPolyFunc0_no2(c, m);
            label_1:
            c.RA = psm.ReadU32(c.SP + 20u);
            c.S0 = psm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
