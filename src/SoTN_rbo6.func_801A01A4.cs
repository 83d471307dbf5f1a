using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        /// <summary>
        /// Builds and steers a chain of linked records that starts at the entity and turns toward
        /// the slot at 0xA0, one stage per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A01A4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 0x80180000u;          // lui    $v0, 0x8018
            c.V0 = a.ReadU32(c.V0 + 1764u); // lw     $v0, 0x6E4($v0)
            c.SP = c.SP - 0x30u;         // addiu  $sp, $sp, -0x30
            a.WriteU32(c.SP + 32u, c.S4); // sw     $s4, 0x20($sp)
            c.S4 = c.A0;                 // or     $s4, $a0, $zero
            a.WriteU32(c.SP + 40u, c.RA); // sw     $ra, 0x28($sp)
            a.WriteU32(c.SP + 36u, c.S5); // sw     $s5, 0x24($sp)
            a.WriteU32(c.SP + 28u, c.S3); // sw     $s3, 0x1C($sp)
            a.WriteU32(c.SP + 24u, c.S2); // sw     $s2, 0x18($sp)
            a.WriteU32(c.SP + 20u, c.S1); // sw     $s1, 0x14($sp)
            c.V0 = c.V0 & 1u;            // andi   $v0, $v0, 0x0001
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 16u, c.S0); // sw     $s0, 0x10($sp)
            }
            else
            {
                a.WriteU32(c.SP + 16u, c.S0);// sw     $s0, 0x10($sp)
                c.RA = 0x801A01E0u;
                // A0 still holds the entity passed in, because only S4 was loaded from it.
                DestroyEntity_rbo6(c, m);
                goto L7;
            }
            c.V1 = 0x80180000u;          // lui    $v1, 0x8018
            c.V1 = a.ReadU32(c.V1 + 1772u); // lw     $v1, 0x6EC($v1)
            c.V0 = 2u;                   // addiu  $v0, $zero, 0x0002
            // When the word at 0x801806EC is 2 the entity removes itself without walking its
            // chain.
            if (c.V1 != c.V0)
            {
                // The flag at 0x30 decides which of the two slots, 0x80073300 and 0x80073300 +
                // 0x178 = 0x80073478, supplies the position (0x9C) and which is aimed at (0xA0).
                c.V0 = a.ReadU16(c.S4 + 48u);// lhu    $v0, 0x0030($s4)
                if (c.V0 == 0u)
                {
                    c.V0 = 0x80070000u;          // lui    $v0, 0x8007
                    c.V0 = c.V0 + 29440u;        // addiu  $v0, $v0, 0x7300
                    a.WriteU32(c.S4 + 156u, c.V0); // sw     $v0, 0x009C($s4)
                    c.V0 = c.V0 + 376u;          // addiu  $v0, $v0, 0x0178
                    a.WriteU32(c.S4 + 160u, c.V0); // sw     $v0, 0x00A0($s4)
                }
                else
                {
                    c.V0 = 0x80070000u;          // lui    $v0, 0x8007
                    c.V0 = c.V0 + 29440u;        // addiu  $v0, $v0, 0x7300
                    a.WriteU32(c.S4 + 160u, c.V0); // sw     $v0, 0x00A0($s4)
                    c.V0 = c.V0 + 376u;          // addiu  $v0, $v0, 0x0178
                    a.WriteU32(c.S4 + 156u, c.V0); // sw     $v0, 0x009C($s4)
                }
                c.A0 = a.ReadU32(c.S4 + 156u);// lw     $a0, 0x009C($s4)
                c.V0 = a.ReadU16(c.A0 + 2u); // lhu    $v0, 0x0002($a0)
                a.WriteU16(c.S4 + 2u, (ushort)c.V0); // sh     $v0, 0x0002($s4)
                c.V0 = 0x80040000u;          // lui    $v0, 0x8004
                c.V0 = a.ReadU32(c.V0 - 13928u); // lw     $v0, -0x3668($v0)
                c.V1 = a.ReadU16(c.A0 + 6u); // lhu    $v1, 0x0006($a0)
                c.V0 = c.V0 & 15u;           // andi   $v0, $v0, 0x000F
                // The call through 0x8003C7DC is made only when the low four bits of the word at
                // 0x8003C998 are zero, which is one value in sixteen.
                if (c.V0 != 0u)
                {
                    a.WriteU16(c.S4 + 6u, (ushort)c.V1); // sh     $v1, 0x0006($s4)
                }
                else
                {
                    a.WriteU16(c.S4 + 6u, (ushort)c.V1); // sh     $v1, 0x0006($s4)
                    c.A0 = 0x00000869u;          // ori    $a0, $zero, 0x0869
                    c.A1 = 0x00000070u;          // ori    $a1, $zero, 0x0070
                    c.V0 = 0x80040000u;          // lui    $v0, 0x8004
                    c.V0 = a.ReadU32(c.V0 - 14372u); // lw     $v0, -0x3824($v0)
                    c.A2 = 0u;                   // or     $a2, $zero, $zero
                    c.RA = 0x801A0280u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                c.V1 = a.ReadU16(c.S4 + 44u); // lhu    $v1, 0x002C($s4)
                c.V0 = 1u;               // addiu  $v0, $zero, 0x0001
                // Step at 0x2C: 0 builds the chain and falls into 1; 1 resets the chain at L1; 2
                // goes straight to the walk; 3 sets every link's +0x32 to 8. Steps of 4 and above
                // only return.
                if (c.V1 == c.V0) { c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0); goto L1; }
                c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L7;
                }
                else
                {
                    c.V0 = 2u;               // addiu  $v0, $zero, 0x0002
                    if (c.V1 == c.V0) { c.V0 = 3u; goto L2; }
                    c.V0 = 3u;               // addiu  $v0, $zero, 0x0003
                    if (c.V1 != c.V0) goto L7;
                    goto L4;
                }
                c.A0 = 0x80180000u;       // lui    $a0, 0x8018
                c.A0 = c.A0 + 1272u;      // addiu  $a0, $a0, 0x04F8
                c.RA = 0x801A02D4u;
                RBO6_InitializeEntity(c, m);
                c.A0 = 4u;              // addiu  $a0, $zero, 0x0004
                c.V0 = 0x80040000u;     // lui    $v0, 0x8004
                c.V0 = a.ReadU32(c.V0 - 14408u); // lw     $v0, -0x3848($v0)
                c.A1 = 20u;              // ori    $a1, $zero, 0x0014
                c.RA = 0x801A02ECu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The result is taken as a signed 16-bit index. A value of -1 means no chain was
                // handed out, and the entity removes itself instead.
                c.V0 = c.V0 << 16;       // sll    $v0, $v0, 16
                c.A0 = (uint)((int)c.V0 >> 16); // sra    $a0, $v0, 16
                c.V0 = uint.MaxValue;     // addiu  $v0, $zero, -1
                if (c.A0 != c.V0) { c.V0 = c.A0 << 1; goto L0; }
                c.V0 = c.A0 << 1;        // sll    $v0, $a0, 1
            }
            c.A0 = c.S4;                 // or     $a0, $s4, $zero
            c.RA = 0x801A0308u;
            DestroyEntity_rbo6(c, m);
            goto L7;
            // The chain handed out is a 52-byte record at 0x80086FEC + index*52, built as
            // ((2i+i)*4+i)*4; index 3 gives 0x80087088. The index is kept at 0x64. The record
            // serves as both the head (0x7C) and the walk cursor (0x80).
            L0:
            c.V0 = c.V0 + c.A0;      // addu   $v0, $v0, $a0
            c.V0 = c.V0 << 2;        // sll    $v0, $v0, 2
            c.V0 = c.V0 + c.A0;      // addu   $v0, $v0, $a0
            c.V0 = c.V0 << 2;        // sll    $v0, $v0, 2
            c.V1 = 0x80080000u;       // lui    $v1, 0x8008
            c.V1 = c.V1 + 28652u;     // addiu  $v1, $v1, 0x6FEC
            c.S1 = c.V0 + c.V1;      // addu   $s1, $v0, $v1
            c.A3 = 0u;               // or     $a3, $zero, $zero
            c.V0 = a.ReadU32(c.S4 + 52u); // lw     $v0, 0x0034($s4)
            c.V1 = 8388608u;          // lui    $v1, 0x0080
            a.WriteU32(c.S4 + 100u, c.A0); // sw     $a0, 0x0064($s4)
            a.WriteU32(c.S4 + 124u, c.S1); // sw     $s1, 0x007C($s4)
            a.WriteU32(c.S4 + 128u, c.S1); // sw     $s1, 0x0080($s4)
            c.V0 = c.V0 | c.V1;      // or     $v0, $v0, $v1
            if (c.S1 == 0u)
            {
                a.WriteU32(c.S4 + 52u, c.V0); // sw     $v0, 0x0034($s4)
            }
            else
            {
                a.WriteU32(c.S4 + 52u, c.V0); // sw     $v0, 0x0034($s4)
                c.T4 = 26u;              // addiu  $t4, $zero, 0x001A
                c.T3 = 404u;             // addiu  $t3, $zero, 0x0194
                c.T2 = 208u;             // addiu  $t2, $zero, 0x00D0
                c.T1 = 192u;             // addiu  $t1, $zero, 0x00C0
                c.T0 = 80u;              // addiu  $t0, $zero, 0x0050
                // This walks every record of the new chain through the link word at offset 0. A3
                // counts 0..5 and wraps. The bytes at +0x0C/+0x18 get A3*16-112 and those at
                // +0x24/+0x30 get A3*16-96: 144 and 160 for the first record, 224 and 240 for the
                // sixth.
                c.V0 = c.A3 << 4;        // sll    $v0, $a3, 4
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = c.V0 - 112u;      // addiu  $v1, $v0, -0x0070
                    c.V0 = c.V0 - 96u;       // addiu  $v0, $v0, -0x0060
                    a.WriteU8(c.S1 + 6u, (byte)c.T0);  // sb     $t0, 0x0006($s1)
                    a.WriteU8(c.S1 + 5u, (byte)c.T0);  // sb     $t0, 0x0005($s1)
                    a.WriteU8(c.S1 + 4u, (byte)c.T0);  // sb     $t0, 0x0004($s1)
                    // The three bytes must be written before this word is read. The whole word,
                    // including byte 7 as it stands, is then copied to +0x10, +0x1C and +0x28.
                    c.A0 = a.ReadU32(c.S1 + 4u);       // lw     $a0, 0x0004($s1)
                    c.A1 = a.ReadU32(c.S1 + 4u);       // lw     $a1, 0x0004($s1)
                    c.A2 = a.ReadU32(c.S1 + 4u);       // lw     $a2, 0x0004($s1)
                    c.A3 = c.A3 + 1u;                   // addiu  $a3, $a3, 0x0001
                    a.WriteU16(c.S1 + 26u, (ushort)c.T4); // sh     $t4, 0x001A($s1)
                    a.WriteU16(c.S1 + 14u, (ushort)c.T3); // sh     $t3, 0x000E($s1)
                    a.WriteU8(c.S1 + 24u, (byte)c.V1); // sb     $v1, 0x0018($s1)
                    a.WriteU8(c.S1 + 12u, (byte)c.V1);
                    a.WriteU8(c.S1 + 48u, (byte)c.V0);
                    a.WriteU8(c.S1 + 36u, (byte)c.V0);
                    a.WriteU8(c.S1 + 37u, (byte)c.T2);
                    a.WriteU8(c.S1 + 13u, (byte)c.T2);
                    a.WriteU8(c.S1 + 49u, (byte)c.T1);
                    a.WriteU8(c.S1 + 25u, (byte)c.T1);
                    a.WriteU32(c.S1 + 16u, c.A0);
                    a.WriteU32(c.S1 + 28u, c.A1);
                    a.WriteU32(c.S1 + 40u, c.A2);
                    c.V1 = a.ReadU16(c.S4 + 36u);     // lhu    $v1, 0x0024($s4)
                    c.V0 = 8u;                          // addiu  $v0, $zero, 0x0008
                    a.WriteU16(c.S1 + 50u, (ushort)c.V0); // sh     $v0, 0x0032($s1)
                    c.V0 = (uint)((int)c.A3 < 6 ? 1 : 0);
                    c.V1 = c.V1 + 1u;                   // addiu  $v1, $v1, 0x0001
                    // Each record's +0x26 is one more than the entity's halfword at 0x24.
                    a.WriteU16(c.S1 + 38u, (ushort)c.V1); // sh     $v1, 0x0026($s1)
                    c.S1 = a.ReadU32(c.S1);              // lw     $s1, 0x0000($s1)
                    if (c.V0 == 0u) { c.A3 = 0u; }
                    if (c.S1 == 0u) break;
                    c.V0 = c.A3 << 4;                    // sll    $v0, $a3, 4
                }
                c.V0 = c.A3 << 4;               // sll    $v0, $a3, 4
            }
            // The head link is pinned to the entity's position: its points at +8 and +0x20 take x
            // and y, and +0x2E takes y - 16. The halfword at +0x16 instead drops by 16 from its
            // own previous value each time this runs.
            L1:
            c.S1 = a.ReadU32(c.S4 + 124u);   // lw     $s1, 0x007C($s4)
            c.V0 = a.ReadU16(c.S4 + 2u);     // lhu    $v0, 0x0002($s4)
            a.WriteU16(c.S1 + 8u, (ushort)c.V0); // sh     $v0, 0x0008($s1)
            c.V1 = a.ReadU16(c.S4 + 6u);     // lhu    $v1, 0x0006($s4)
            c.V0 = a.ReadU16(c.S1 + 22u);    // lhu    $v0, 0x0016($s1)
            c.A0 = a.ReadU16(c.S1 + 8u);     // lhu    $a0, 0x0008($s1)
            c.V0 = c.V0 - 16u;               // addiu  $v0, $v0, -0x0010
            a.WriteU16(c.S1 + 10u, (ushort)c.V1); // sh     $v1, 0x000A($s1)
            a.WriteU16(c.S1 + 20u, (ushort)c.A0); // sh     $a0, 0x0014($s1)
            a.WriteU16(c.S1 + 22u, (ushort)c.V0); // sh     $v0, 0x0016($s1)
            c.V0 = a.ReadU16(c.S4 + 2u);     // lhu    $v0, 0x0002($s4)
            a.WriteU16(c.S1 + 32u, (ushort)c.V0); // sh     $v0, 0x0020($s1)
            c.V0 = a.ReadU16(c.S4 + 6u);     // lhu    $v0, 0x0006($s4)
            c.V1 = a.ReadU16(c.S1 + 32u);    // lhu    $v1, 0x0020($s1)
            a.WriteU16(c.S1 + 34u, (ushort)c.V0); // sh     $v0, 0x0022($s1)
            c.V0 = a.ReadU16(c.S1 + 34u);    // lhu    $v0, 0x0022($s1)
            a.WriteU16(c.S1 + 44u, (ushort)c.V1); // sh     $v1, 0x002C($s1)
            c.V0 = c.V0 - 16u;               // addiu  $v0, $v0, -0x0010
            a.WriteU16(c.S1 + 46u, (ushort)c.V0); // sh     $v0, 0x002E($s1)
            a.WriteU32(c.S4 + 128u, c.S1);   // sw     $s1, 0x0080($s4)
            c.RA = 0x801A044Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A54BCu);
            // The starting heading is the call's result times 16.
            c.V0 = c.V0 << 4;                // sll    $v0, $v0, 4
            if (c.S1 == 0u)
            {
                a.WriteU16(c.S4 + 132u, (ushort)c.V0); // sh     $v0, 0x0084($s4)
            }
            else
            {
                a.WriteU16(c.S4 + 132u, (ushort)c.V0); // sh     $v0, 0x0084($s4)
                c.A1 = 0x00000050u;          // ori    $a1, $zero, 0x0050
                c.A2 = 0x00000008u;          // ori    $a2, $zero, 0x0008
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU8(c.S1 + 6u, (byte)c.A1); // sb     $a1, 0x0006($s1)
                    a.WriteU8(c.S1 + 5u, (byte)c.A1); // sb     $a1, 0x0005($s1)
                    a.WriteU8(c.S1 + 4u, (byte)c.A1); // sb     $a1, 0x0004($s1)
                    c.V0 = a.ReadU32(c.S1 + 4u);   // lw     $v0, 0x0004($s1)
                    c.V1 = a.ReadU32(c.S1 + 4u);   // lw     $v1, 0x0004($s1)
                    c.A0 = a.ReadU32(c.S1 + 4u);   // lw     $a0, 0x0004($s1)
                    a.WriteU16(c.S1 + 50u, (ushort)c.A2); // sh     $a2, 0x0032($s1)
                    a.WriteU32(c.S1 + 16u, c.V0);  // sw     $v0, 0x0010($s1)
                    a.WriteU32(c.S1 + 28u, c.V1);  // sw     $v1, 0x001C($s1)
                    a.WriteU32(c.S1 + 40u, c.A0);  // sw     $a0, 0x0028($s1)
                    c.S1 = a.ReadU32(c.S1);           // lw     $s1, 0x0000($s1)
                } while (c.S1 != 0u);       // bne    $s1, $zero
            }
            // Clearing the counter at 0x8C makes the first link of the walk aim at once.
            c.V0 = a.ReadU16(c.S4 + 44u);    // lhu    $v0, 0x002C($s4)
            a.WriteU16(c.S4 + 140u, (ushort)0); // sh     $zero, 0x008C($s4)
            c.V0 = c.V0 + 1u;                // addiu  $v0, $v0, 0x0001
            a.WriteU16(c.S4 + 44u, (ushort)c.V0); // sh     $v0, 0x002C($s4)
            // This loop has no test of its own. Each pass handles one link, starting at the cursor
            // in 0x80. It leaves only when a link is within 16 of the target or the next link is
            // null. Both exits store step 1, replacing the increment just made, so the next call
            // runs the reset at L1 again.
            L2:
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S1 = a.ReadU32(c.S4 + 128u);   // lw     $s1, 0x0080($s4)
                c.A0 = a.ReadU32(c.S4 + 160u);   // lw     $a0, 0x00A0($s4)
                c.S5 = a.ReadU16(c.S4 + 132u);   // lhu    $s5, 0x0084($s4)
                c.S3 = (uint)(short)a.ReadU16(c.A0 + 2u); // lh     $s3, 0x0002($a0)
                c.A0 = (uint)(short)a.ReadU16(c.A0 + 6u); // lh     $a0, 0x0006($a0)
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 32u); // lh     $v0, 0x0020($s1)
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 34u); // lh     $v1, 0x0022($s1)
                c.S3 = c.S3 - c.V0;              // subu   $s3, $s3, $v0
                c.A0 = c.A0 - c.V1;              // subu   $a0, $a0, $v1
                if ((int)c.S3 >= 0)
                {
                    c.V1 = c.S3;                      // or     $v1, $s3, $zero
                }
                else
                {
                    c.V1 = c.S3;                      // or     $v1, $s3, $zero
                    c.V1 = 0u - c.V1;                // subu   $v1, $zero, $v1
                }
                // A link within 16 of the target on both axes ends the walk there with step 1.
                // Otherwise S2 becomes the near flag, set only within 32 on both axes. The flag
                // halves the turn, shortens the re-aim interval and drops the wobble.
                c.V0 = (uint)((int)c.V1 < (int)16 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S2 = 0u;                        // or     $s2, $zero, $zero
                }
                else
                {
                    c.S2 = 0u;                        // or     $s2, $zero, $zero
                    if ((int)c.A0 >= 0)
                    {
                        c.V0 = c.A0;                      // or     $v0, $a0, $zero
                    }
                    else
                    {
                        c.V0 = c.A0;                      // or     $v0, $a0, $zero
                        c.V0 = 0u - c.V0;                // subu   $v0, $zero, $v0
                    }
                    c.V0 = (uint)((int)c.V0 < (int)16 ? 1 : 0);
                    if (c.V0 != 0u) { c.V0 = 1u; goto L6; }
                    c.V0 = 1u;                        // addiu  $v0, $zero, 0x0001
                }
                c.V0 = (uint)((int)c.V1 < (int)32 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if ((int)c.A0 >= 0)
                    {
                        c.V0 = c.A0;                     // or     $v0, $a0, $zero
                    }
                    else
                    {
                        c.V0 = c.A0;                     // or     $v0, $a0, $zero
                        c.V0 = 0u - c.V0;               // subu   $v0, $zero, $v0
                    }
                    c.V0 = (uint)((int)c.V0 < (int)32 ? 1 : 0);
                    c.S2 = c.V0;
                }
                // The turn step at 0x86 is recomputed only when the counter at 0x8C is zero. The
                // counter is reloaded to 4, or to 2 when near, and drops by one per link. So the
                // aim is refreshed every fourth link, or every second link near the target, and
                // the links in between reuse the stored step.
                c.V0 = (uint)(short)a.ReadU16(c.S4 + 140u); // lh     $v0, 0x008C($s4)
                if (c.V0 != 0u)
                {
                    c.V0 = 4u;                       // addiu  $v0, $zero, 0x0004
                }
                else
                {
                    c.V0 = 4u;                       // addiu  $v0, $zero, 0x0004
                    c.S0 = c.S2 & 255u;              // andi   $s0, $s2, 0x00FF
                    if (c.S0 == 0u)
                    {
                        a.WriteU16(c.S4 + 140u, (ushort)c.V0); // sh     $v0, 0x008C($s4)
                    }
                    else
                    {
                        a.WriteU16(c.S4 + 140u, (ushort)c.V0); // sh     $v0, 0x008C($s4)
                        c.V0 = 2u;                   // addiu  $v0, $zero, 0x0002
                        a.WriteU16(c.S4 + 140u, (ushort)c.V0); // sh     $v0, 0x008C($s4)
                    }
                    c.A0 = 0u - c.A0;               // subu   $a0, $zero, $a0
                    c.A1 = c.S3;                     // or     $a1, $s3, $zero
                    c.RA = 0x801A054Cu;
                    SoTN_main.ratan2(c, m);
                    // The wanted heading minus the current one is sign-extended and wrapped into
                    // -2048..2048 of a 4096-unit turn, so the chain always turns the short way.
                    // For example, aiming at 100 from heading 4000 gives -3900, and adding 4096
                    // makes it 196.
                    c.A0 = c.V0 - c.S5;              // subu   $a0, $v0, $s5
                    c.V0 = c.A0 << 16;               // sll    $v0, $a0, 16
                    c.V0 = (uint)((int)c.V0 >> 16);  // sra    $v0, $v0, 16
                    c.V0 = (uint)((int)c.V0 < (int)2049 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V1 = c.A0;                     // or     $v1, $a0, $zero
                    }
                    else
                    {
                        c.V1 = c.A0;                     // or     $v1, $a0, $zero
                        c.V1 = c.A0 - 4096u;            // addiu  $v1, $a0, -0x1000
                    }
                    c.V0 = c.V1 << 16;              // sll    $v0, $v1, 16
                    c.V0 = (uint)((int)c.V0 >> 16); // sra    $v0, $v0, 16
                    c.V0 = (uint)((int)c.V0 < (int)-2048 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V1 = c.V1 + 4096u;            // addiu  $v1, $v1, 0x1000
                    }
                    // Near the target the step is half the wrapped difference, otherwise a
                    // quarter. Negatives are biased first (by the sign bit for the half, by 3 for
                    // the quarter) so both round toward zero: -99 gives -49 near and -24
                    // otherwise. Only the low 16 bits are stored, so the unsigned shifts yield the
                    // same halfword that signed ones would.
                    if (c.S0 != 0u)
                    {
                        c.V0 = c.V1 << 16;              // sll    $v0, $v1, 16
                    }
                    else
                    {
                        c.V0 = c.V1 << 16;              // sll    $v0, $v1, 16
                        c.V0 = (uint)((int)c.V0 >> 16); // sra    $v0, $v0, 16
                        if ((int)c.V0 >= 0) { c.V1 = c.V0 >> 2; goto L3; }
                        c.V1 = c.V0 >> 2;
                        c.V0 = c.V0 + 3u;              // addiu  $v0, $v0, 3
                        c.V1 = c.V0 >> 2;
                        goto L3;
                    }
                    c.V1 = (uint)((int)c.V0 >> 16); // sra    $v1, $v0, 16
                    c.V0 = c.V0 >> 31;              // srl    $v0, $v0, 31
                    c.V1 = c.V1 + c.V0;             // addu   $v1, $v1, $v0
                    c.V1 = c.V1 >> 1;
                    L3:
                    a.WriteU16(c.S4 + 134u, (ushort)c.V1); // sh     $v1, 0x0086($s4)
                }
                c.V0 = a.ReadU16(c.S4 + 134u);   // lhu    $v0, 0x0086($s4)
                c.S0 = c.S5 + c.V0;              // addu   $s0, $s5, $v0
                c.V0 = c.S2 & 255u;              // andi   $v0, $s2, 0x00FF
                if (c.V0 != 0u)
                {
                    c.S5 = c.S0;                     // or     $s5, $s0, $zero
                }
                else
                {
                    c.S5 = c.S0;                     // or     $s5, $s0, $zero
                    c.RA = 0x801A05D4u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A54BCu);
                    // Away from the target each link also gets a wobble of 96 - 64*(result & 3),
                    // which is +96, +32, -32 or -96, on top of the turn step. Near the target no
                    // wobble is added.
                    c.V1 = c.S0 + 96u;              // addiu  $v1, $s0, 0x0060
                    c.V0 = c.V0 & 3u;               // andi   $v0, $v0, 0x0003
                    c.V0 = c.V0 << 6;               // sll    $v0, $v0, 6
                    c.S5 = c.V1 - c.V0;             // subu   $s5, $v1, $v0
                }
                c.S0 = c.S5 & 4095u;             // andi   $s0, $s5, 0x0FFF
                // The next link's start points at +8 and +0x14 are copied as whole words from this
                // link's end points at +0x20 and +0x2C. This moves x and y together and keeps the
                // links joined.
                c.S2 = a.ReadU32(c.S1);          // lw     $s2, 0x0000($s1)
                if (c.S2 == 0u) { c.S5 = c.S0; goto L5; }
                c.S5 = c.S0;                     // or     $s5, $s0, $zero
                c.V0 = a.ReadU32(c.S1 + 32u);   // lw     $v0, 0x0020($s1)
                a.WriteU32(c.S2 + 8u, c.V0);     // sw     $v0, 0x0008($s2)
                c.V0 = a.ReadU32(c.S1 + 44u);   // lw     $v0, 0x002C($s1)
                c.A0 = c.S0;                     // or     $a0, $s0, $zero
                a.WriteU32(c.S2 + 20u, c.V0);   // sw     $v0, 0x0014($s2)
                a.WriteU16(c.S4 + 132u, (ushort)c.S5); // sh     $s5, 0x0084($s4)
                a.WriteU32(c.S4 + 128u, c.S2);  // sw     $s2, 0x0080($s4)
                c.RA = 0x801A061Cu;
                SoTN_main.rcos(c, m);
                // The next end point lies 12 units along the heading: x plus 12*cos and y minus
                // 12*sin, with the >>12 treating 4096 as 1.0. Heading 0 gives rcos 4096 and an x
                // offset of exactly 12.
                c.V1 = c.V0 << 1;                // sll    $v1, $v0, 1
                c.V1 = c.V1 + c.V0;              // addu   $v1, $v1, $v0
                c.V1 = c.V1 << 2;                // sll    $v1, $v1, 2
                c.S3 = (uint)((int)c.V1 >> 12);  // sra    $s3, $v1, 12
                c.A0 = c.S0;                     // or     $a0, $s0, $zero
                c.RA = 0x801A0634u;
                SoTN_main.rsin(c, m);
                // The second end point uses the heading turned a quarter turn (1024) back, at 16
                // units. At heading 1024 this angle is 0, giving an offset of +16 in x and none in
                // y.
                c.S0 = c.S0 - 1024u;            // addiu  $s0, $s0, -0x0400
                c.S0 = c.S0 << 16;               // sll    $s0, $s0, 16
                c.S0 = (uint)((int)c.S0 >> 16);  // sra    $s0, $s0, 16
                c.V1 = a.ReadU16(c.S2 + 8u);    // lhu    $v1, 0x0008($s2)
                c.A0 = c.S0;                      // or     $a0, $s0, $zero
                c.V1 = c.V1 + c.S3;              // addu   $v1, $v1, $s3
                a.WriteU16(c.S2 + 32u, (ushort)c.V1); // sh     $v1, 0x0020($s2)
                c.V1 = c.V0 << 1;               // sll    $v1, $v0, 1
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;               // sll    $v1, $v1, 2
                c.V0 = a.ReadU16(c.S2 + 10u);   // lhu    $v0, 0x000A($s2)
                c.V1 = (uint)((int)c.V1 >> 12);  // sra    $v1, $v1, 12
                c.V0 = c.V0 - c.V1;              // subu   $v0, $v0, $v1
                a.WriteU16(c.S2 + 34u, (ushort)c.V0); // sh     $v0, 0x0022($s2)
                c.RA = 0x801A0670u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;               // sll    $v0, $v0, 4
                c.S3 = (uint)((int)c.V0 >> 12); // sra    $s3, $v0, 12
                c.A0 = c.S0;                    // or     $a0, $s0, $zero
                c.RA = 0x801A0680u;
                SoTN_main.rsin(c, m);
                c.V1 = 119u;                     // addiu  $v1, $zero, 0x0077
                c.V0 = c.V0 << 4;               // sll    $v0, $v0, 4
                c.A0 = a.ReadU16(c.S2 + 32u);  // lhu    $a0, 0x0020($s2)
                c.V0 = (uint)((int)c.V0 >> 12); // sra    $v0, $v0, 12
                a.WriteU16(c.S2 + 50u, (ushort)c.V1); // sh     $v1, 0x0032($s2)
                c.V1 = a.ReadU16(c.S2 + 34u);   // lhu    $v1, 0x0022($s2)
                c.A0 = c.A0 + c.S3;              // addu   $a0, $a0, $s3
                c.V1 = c.V1 - c.V0;              // subu   $v1, $v1, $v0
                a.WriteU16(c.S2 + 44u, (ushort)c.A0); // sh     $a0, 0x002C($s2)
                a.WriteU16(c.S2 + 46u, (ushort)c.V1); // sh     $v1, 0x002E($s2)
                c.V0 = a.ReadU16(c.S4 + 140u);  // lhu    $v0, 0x008C($s4)
                c.V0 = c.V0 - 1u;                // addiu  $v0, $v0, -0x0001
                a.WriteU16(c.S4 + 140u, (ushort)c.V0); // sh     $v0, 0x008C($s4)
            }
            // Step 3 puts every link's +0x32 back to 8 and returns the step to 1.
            L4:
            c.S1 = a.ReadU32(c.S4 + 124u);  // lw     $s1, 0x007C($s4)
            if (c.S1 == 0u)
            {
                c.V0 = 8u;                       // addiu  $v0, $zero, 0x0008
            }
            else
            {
                c.V0 = 8u;                       // addiu  $v0, $zero, 0x0008
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.S1 + 50u, (ushort)c.V0); // sh     $v0, 0x0032($s1)
                    c.S1 = a.ReadU32(c.S1);           // lw     $s1, 0x0000($s1)
                } while (c.S1 != 0u);        // bne    $s1, $zero
            }
            L5:
            c.V0 = 1u;                           // addiu  $v0, $zero, 0x0001
            L6:
            a.WriteU16(c.S4 + 44u, (ushort)c.V0); // sh     $v0, 0x002C($s4)
            L7:
            c.RA = a.ReadU32(c.SP + 40u);        // lw     $ra, 0x0028($sp)
            c.S5 = a.ReadU32(c.SP + 36u);        // lw     $s5, 0x0024($sp)
            c.S4 = a.ReadU32(c.SP + 32u);        // lw     $s4, 0x0020($sp)
            c.S3 = a.ReadU32(c.SP + 28u);        // lw     $s3, 0x001C($sp)
            c.S2 = a.ReadU32(c.SP + 24u);        // lw     $s2, 0x0018($sp)
            c.S1 = a.ReadU32(c.SP + 20u);        // lw     $s1, 0x0014($sp)
            c.S0 = a.ReadU32(c.SP + 16u);        // lw     $s0, 0x0010($sp)
            c.SP = c.SP + 48u;                   // addiu  $sp, $sp, 0x30
        }

        /// <summary>
        /// Grows, makes one call with 33, waits on the word at 0x801806EC, then shrinks and removes
        /// itself. Each call runs one stage chosen by the step at 0x2C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A0710(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 0x80180000u;          // lui    $v0, 0x8018
            c.V0 = a.ReadU32(c.V0 + 1764u); // lw     $v0, 0x6E4($v0)
            c.SP = c.SP - 0x18u;         // addiu  $sp, $sp, -0x18
            a.WriteU32(c.SP + 16u, c.S0); // sw     $s0, 0x0010($sp)
            c.S0 = c.A0;                 // or     $s0, $a0, $zero
            c.V0 = c.V0 & 1u;            // andi   $v0, $v0, 0x0001
            // With bit 0 of the word at 0x801806E4 set, the entity removes itself at once; A0
            // still holds it.
            if (c.V0 != 0u)
            {
                a.WriteU32(c.SP + 20u, c.RA); // sw     $ra, 0x0014($sp)
            }
            else
            {
                a.WriteU32(c.SP + 20u, c.RA); // sw     $ra, 0x0014($sp)
                c.V0 = 0x80070000u;          // lui    $v0, 0x8007
                // The position is refreshed every call from the halfwords at 0x80076E9A and
                // 0x80076E9E, with 16 added to y.
                c.V0 = a.ReadU16(c.V0 + 28314u); // lhu    $v0, 0x6E9A($v0)
                a.WriteU16(c.S0 + 2u, (ushort)c.V0); // sh     $v0, 0x0002($s0)
                c.V0 = 0x80070000u;          // lui    $v0, 0x8007
                c.V0 = a.ReadU16(c.V0 + 28318u); // lhu    $v0, 0x6E9E($v0)
                c.V1 = a.ReadU16(c.S0 + 44u); // lhu    $v1, 0x002C($s0)
                c.V0 = c.V0 + 16u;           // addiu  $v0, $v0, 0x0010
                a.WriteU16(c.S0 + 6u, (ushort)c.V0); // sh     $v0, 0x0006($s0)
                // Steps of 5 and above skip the table and only return; the compare is unsigned.
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                if (c.V0 == 0u) { c.V0 = c.V1 << 2; goto L6; }
                c.V0 = c.V1 << 2;           // sll    $v0, $v1, 2
                // jump table
                c.At = 0x801A0000u;          // lui    $at, 0x801A
                // The word at 0x8019CE50 + step*4 is compared with five addresses inside this
                // method. A value matching none of them is called through the dispatcher.
                c.At = c.At + c.V0;          // addu   $at, $at, $v0
                c.V0 = a.ReadU32(c.At - 12720u); // lw     $v0, -0x31B0($at)
                uint b = c.V0;
                if (b <= 2149189536u)
                {
                    if (b == 2149189496u) goto L0;
                    if (b == 2149189536u) goto L1;
                }
                else
                {
                    if (b == 2149189584u) goto L2;
                    if (b == 2149189628u) goto L3;
                    if (b == 2149189668u) goto L5;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L0:
                c.A0 = 0x80180000u;          // lui    $a0, 0x8018
                c.A0 = c.A0 + 1344u;         // addiu  $a0, $a0, 0x0540
                c.RA = 0x801A0788u;
                RBO6_InitializeEntity(c, m);
                c.V0 = 42u;                  // addiu  $v0, $zero, 0x002A
                a.WriteU16(c.S0 + 86u, (ushort)c.V0); // sh     $v0, 0x0056($s0)
                c.V0 = 3u;                   // addiu  $v0, $zero, 0x0003
                a.WriteU8(c.S0 + 25u, (byte)c.V0); // sb     $v0, 0x0019($s0)
                a.WriteU16(c.S0 + 28u, (ushort)0); // sh     $zero, 0x001C($s0)
                a.WriteU16(c.S0 + 26u, (ushort)0); // sh     $zero, 0x001A($s0)
                // Both size halfwords at 0x1A and 0x1C grow by 16 per call. Starting from 0,
                // values 16..384 stay in this stage, and the call that reaches 400 advances the
                // step.
                L1:
                c.V0 = a.ReadU16(c.S0 + 28u);    // lhu    $v0, 0x001C($s0)
                c.V0 = c.V0 + 16u;              // addiu  $v0, $v0, 0x0010
                c.V1 = c.V0;                     // or     $v1, $v0, $zero
                c.V0 = c.V0 << 16;              // sll    $v0, $v0, 16
                c.V0 = (uint)((int)c.V0 >> 16);  // sra    $v0, $v0, 16
                c.V0 = (uint)((int)c.V0 < (int)385 ? 1 : 0);
                a.WriteU16(c.S0 + 28u, (ushort)c.V1); // sh     $v1, 0x001C($s0)
                if (c.V0 != 0u) { a.WriteU16(c.S0 + 26u, (ushort)c.V1); goto L6; }
                a.WriteU16(c.S0 + 26u, (ushort)c.V1); // sh     $v1, 0x001A($s0)
                goto L4;                         // j      L4
                L2:
                c.A1 = 0x80080000u;          // lui    $a1, 0x8008
                c.A1 = c.A1 - 27824u;        // addiu  $a1, $a1, -0x6CB0
                c.A0 = 33u;                  // addiu  $a0, $zero, 0x0021
                c.RA = 0x801A07E0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A7B34u);
                c.V0 = a.ReadU16(c.S0 + 36u);    // lhu    $v0, 0x0024($s0)
                c.V0 = c.V0 + 1u;               // addiu  $v0, $v0, 0x0001
                // This halfword lies 0x24 bytes past the block passed in A1 (0x80079350). It gets
                // the entity's halfword at 0x24 plus one.
                c.At = 0x80080000u;          // lui    $at, 0x8008
                a.WriteU16(c.At - 27788u, (ushort)c.V0); // sh     $v0, -0x6C8C($at)
                goto L4;                         // j      L4
                L3:
                c.V1 = 0x80180000u;          // lui    $v1, 0x8018
                c.V1 = a.ReadU32(c.V1 + 1772u); // lw     $v1, 0x06EC($v1)
                c.V0 = 2u;                   // addiu  $v0, $zero, 0x0002
                // Until the word at 0x801806EC is 2 the step does not advance, so the entity waits
                // here.
                if (c.V1 != c.V0) goto L6;   // bne    $v1, $v0, L6
                L4:
                c.V0 = a.ReadU16(c.S0 + 44u);    // lhu    $v0, 0x002C($s0)
                c.V0 = c.V0 + 1u;               // addiu  $v0, $v0, 0x0001
                a.WriteU16(c.S0 + 44u, (ushort)c.V0); // sh     $v0, 0x002C($s0)
                goto L6;                         // j      L6
                // The size shrinks by 32 per call and is written even when negative. From 400,
                // twelve calls reach 16, and the thirteenth gives -16, which removes the entity.
                L5:
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 26u); // lh     $v0, 0x001A($s0)
                c.V0 = c.V0 - 32u;              // addiu  $v0, $v0, -0x0020
                c.V1 = c.V0;                     // or     $v1, $v0, $zero
                a.WriteU16(c.S0 + 28u, (ushort)c.V1); // sh     $v1, 0x001C($s0)
                if ((int)c.V0 >= 0) { a.WriteU16(c.S0 + 26u, (ushort)c.V1); goto L6; }
                a.WriteU16(c.S0 + 26u, (ushort)c.V1); // sh     $v1, 0x001A($s0)
                c.A0 = c.S0;                 // or     $a0, $s0, $zero
            }
            c.RA = 0x801A084Cu;
            DestroyEntity_rbo6(c, m);
            L6:
            c.RA = a.ReadU32(c.SP + 20u); // lw     $ra, 0x0014($sp)
            c.S0 = a.ReadU32(c.SP + 16u); // lw     $s0, 0x0010($sp)
            c.SP = c.SP + 24u;            // addiu  $sp, $sp, 0x18
        }
    }
}
