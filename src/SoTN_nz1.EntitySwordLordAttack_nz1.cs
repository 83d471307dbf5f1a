using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_nz1
    {
        /// <summary>
        /// This is a per-call update. It copies position data from negative offsets, picks a frame
        /// through two tables, and destroys the entity when the value at -150 is no longer 63.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySwordLordAttack_nz1(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // The frame saves s0 and ra. s0 holds the entity pointer so that it survives the calls
            // below.
            c.SP -= 24;
            p.WriteU32(c.SP + 16, c.S0);                          // sw s0, (0x00000010)(sp)
            c.S0 = c.A0;                                          // addu s0, a0, zero
            p.WriteU32(c.SP + 20, c.RA);                          // sw ra, (0x00000014)(sp)
            // A zero halfword at 44 calls InitializeEntity_nz1 first, and the rest of the update
            // still runs in the same call.
            c.V0 = p.ReadU16(c.S0 + 44);                          // lhu v0, (0x0000002C)(s0)
            if (c.V0 == 0)                                        // beq v0, zero, L801A2118
            {
                c.A0 = 2149056512u + 3108u;
                c.RA = 2149308832u;
                InitializeEntity_nz1(c, m);
            }
            // A value of 30 or more is replaced by 0, so a non-negative value reads one of entries
            // 0..29 of the byte table.
            c.V1 = (uint)(short)p.ReadU16(c.S0 - 102);         // lh v1, (0xFFFFFF9A)(s0)
            c.V0 = (uint)((int)c.V1 < 30 ? 1 : 0);        // slti v0, v1, 0x1E
            if (c.V0 == 0)                                        // beq v0, zero, L801A2124
            {
                c.V1 = 0;                                         // addu v1, zero, zero
            }
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = p.ReadU8(c.At + 8436);             // lbu v0, (0x20F4)(at)
            c.V1 = 2149056512u + 8352u;                    // lui v1, 0x8019
            c.A0 = p.ReadU16(c.S0 - 168);                      // lhu a0, (0xFFFFFF58)(s0)
            // Each entry of the second table is 4 bytes: two signed offsets for 16 and 18, then
            // bytes for 70 and 71. For example, frame index 5 reads bytes 20..23.
            c.V0 <<= 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = p.ReadU8(c.V1);                    // lbu v0, (0x2070)(v1)
            c.V1 += 1;
            // Shifting left and then arithmetically right by 24 sign-extends the byte; for
            // example, 0xF6 becomes -10.
            c.V0 <<= 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16(c.S0 + 16, (ushort)c.V0);                       // sh v0, (0x00000010)(s0)
            c.V0 = p.ReadU8(c.V1);                    // lb v0, (0x2071)(v1)
            c.V1 += 1;
            c.V0 <<= 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16(c.S0 + 18, (ushort)c.V0);                       // sh v0, (0x00000012)(s0)
            c.V0 = p.ReadU8(c.V1);                    // lbu v0, (0x2072)(v1)
            p.WriteU8(c.S0 + 70, (byte)c.V0);                         // sb v0, (0x00000046)(s0)
            c.A1 = p.ReadU8(c.V1 + 1);                // lbu a1, (0x2073)(v1)
            // These fields are read from memory just before this entity, at negative offsets from
            // s0, and are copied on every call.
            c.V1 = p.ReadU16(c.S0 - 182);                      // lhu v1, (0xFFFFFF4A)(s0)
            c.V0 = p.ReadU16(c.S0 - 186);                      // lhu v0, (0xFFFFFF46)(s0)
            p.WriteU16(c.S0 + 6, (ushort)c.V1);                        // sh v1, (0x00000006)(s0)
            c.V1 = p.ReadU16(c.S0 - 150);                      // lhu v1, (0xFFFFFF6A)(s0)
            p.WriteU16(c.S0 + 20, (ushort)c.A0);                       // sh a0, (0x00000014)(s0)
            p.WriteU16(c.S0 + 2, (ushort)c.V0);                        // sh v0, (0x00000002)(s0)
            c.V0 = (uint)63;                              // addiu v0, zero, 0x3F
            // The entity survives only while the halfword at -150 equals 63; any other value
            // destroys it after this update. The byte at 71 is stored on both paths, so it is set
            // before DestroyEntity_nz1 runs.
            if (c.V1 == c.V0)                                     // beq v1, v0, L801A21C0
            {
                p.WriteU8(c.S0 + 71, (byte)c.A1);                         // sb a1, (0x00000047)(s0)
            }
            else
            {
                p.WriteU8(c.S0 + 71, (byte)c.A1);                         // sb a1, (0x00000047)(s0)
                c.A0 = c.S0;                                  // addu a0, s0, zero
                c.RA = 2149308988u;
                DestroyEntity_nz1(c, m);
            }
            c.RA = p.ReadU32(c.SP + 20);                          // lw ra, (0x00000014)(sp)
            c.S0 = p.ReadU32(c.SP + 16);                          // lw s0, (0x00000010)(sp)
            c.SP += 24;                                           // addiu sp, sp, 0x18
        }
        /// <summary>
        /// Writes into the block pointed to by word 124 of the object behind the fixed pointer. a0
        /// picks a 10-byte record and a1 picks the step; v0 returns 0 or 1 as described at the step
        /// switch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void VandalSwordDrawAlastor(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 24;
            // The index is multiplied by 10 (a0*4 + a0, then doubled) to select a 10-byte record;
            // for example, index 3 starts 30 bytes past the table base.
            c.V0 = c.A0 << 2;                                     // sll v0, a0, 2
            c.V0 += c.A0;                                         // addu v0, v0, a0
            c.V0 <<= 1;                                           // sll v0, v0, 1
            c.V1 = 2149056512u + 8468u;                    // lui v1, 0x8019
            c.A0 = 2147942400u;                            // lui a0, 0x8002
            c.A0 = p.ReadU32(c.A0 - 15432);                     // lw a0, (0xFFFFC438)(a0)
            c.A3 = c.V0 + c.V1;                                   // addu a3, v0, v1
            p.WriteU32(c.SP + 20, c.RA);                          // sw ra, (0x00000014)(sp)
            p.WriteU32(c.SP + 16, c.S0);                          // sw s0, (0x00000010)(sp)
            c.V0 = p.ReadU16(c.A0 + 20);                          // lhu v0, (0x00000014)(a0)
            c.S0 = p.ReadU32(c.A0 + 124);                         // lw s0, (0x0000007C)(a0)
            // A nonzero halfword at 20 of the object mirrors the layout: the record's halfwords at
            // 6 and 2 are subtracted from the object's value at 2 instead of added. With 100, 10
            // and 20 this gives 90 and 70 when nonzero, or 110 and 130 when zero.
            if (c.V0 != 0)                                        // bne v0, zero, L8019C4B0
            {
                c.V0 = p.ReadU16(c.A0 + 2);                       // lhu v0, (0x00000002)(a0)
                c.V1 = p.ReadU16(c.A3 + 6);                       // lhu v1, (0x00000006)(a3)
                c.V0 -= c.V1;                                         // subu v0, v0, v1
                c.V1 = c.V0;                                          // addu v1, v0, zero
                p.WriteU16(c.S0 + 32, (ushort)c.V1);                       // sh v1, (0x00000020)(s0)
                p.WriteU16(c.S0 + 8, (ushort)c.V1);                        // sh v1, (0x00000008)(s0)
                c.V1 = p.ReadU16(c.A3 + 2);                       // lhu v1, (0x00000002)(a3)
                c.V0 -= c.V1;                                         // subu v0, v0, v1
            }
            else
            {
                c.V1 = p.ReadU16(c.A0 + 2);                       // lhu v1, (0x00000002)(a0)
                c.V0 = p.ReadU16(c.A3 + 6);                       // lhu v0, (0x00000006)(a3)
                c.V1 += c.V0;                                         // addu v1, v1, v0
                c.V0 = c.V1;                                          // addu v0, v1, zero
                p.WriteU16(c.S0 + 32, (ushort)c.V0);                       // sh v0, (0x00000020)(s0)
                p.WriteU16(c.S0 + 8, (ushort)c.V0);                        // sh v0, (0x00000008)(s0)
                c.V0 = p.ReadU16(c.A3 + 2);                       // lhu v0, (0x00000002)(a3)
                c.V0 += c.V1;                                         // addu v0, v0, v1
            }
            p.WriteU16(c.S0 + 44, (ushort)c.V0);                       // sh v0, (0x0000002C)(s0)
            p.WriteU16(c.S0 + 20, (ushort)c.V0);                       // sh v0, (0x00000014)(s0)
            c.A2 = 2147942400u;                            // lui a2, 0x8002
            c.A2 = p.ReadU32(c.A2 - 15432);                     // lw a2, (0xFFFFC438)(a2)
            // The object's halfword at 6 plus record 8 goes to 22 and 10. Adding record 4 to that
            // gives 46 and 34, so those two pairs always differ by record 4.
            c.V0 = p.ReadU16(c.A3 + 8);                       // lhu v0, (0x00000008)(a3)
            c.A0 = p.ReadU16(c.A2 + 6);                       // lhu a0, (0x00000006)(a2)
            c.V1 = 2147745792u;                            // lui v1, 0x8008
            c.V1 = p.ReadU32(c.V1 - 13928);                     // lw v1, (0xFFFFCA18)(v1)
            c.A0 += c.V0;                                         // addu a0, a0, v0
            c.V0 = c.A0;                                          // or v0, a0, zero
            p.WriteU16(c.S0 + 22, (ushort)c.V0);                       // sh v0, (0x00000016)(s0)
            p.WriteU16(c.S0 + 10, (ushort)c.V0);                       // sh v0, (0x0000000A)(s0)
            c.V0 = p.ReadU16(c.A3 + 4);                       // lhu v0, (0x00000004)(a3)
            // The bouncing counter steps only when the low two bits of this word are zero. The
            // halfword at 34 is written on both paths.
            c.V1 &= 3;                                        // andi v1, v1, 3
            c.V0 += c.A0;                                         // addu v0, v0, a0
            p.WriteU16(c.S0 + 46, (ushort)c.V0);                       // sh v0, (0x0000002E)(s0)
            if (c.V1 != 0)                                        // bne v1, zero, L8019C590
            {
                p.WriteU16(c.S0 + 34, (ushort)c.V0);                       // sh v0, (0x00000022)(s0)
            }
            else
            {
                p.WriteU16(c.S0 + 34, (ushort)c.V0);                       // sh v0, (0x00000022)(s0)
                // Bit 14 (0x4000) of the halfword at 142 sets the direction, and the low bits
                // count up to 15 and back down. For example, 0x000F + 1 gives 16, which is
                // replaced by 0x400F; 0x4000 - 1 gives 0x3FFF, which is replaced by 0.
                c.V1 = p.ReadU16(c.A2 + 142);                     // lhu v1, (0x0000008E)(a2)
                c.V0 = c.V1 & 16384;                   // andi v0, v1, 0x4000
                if (c.V0 == 0)                                    // beq v0, zero, L8019C550
                {
                    c.V0 = c.V1 - 1;                              // addiu v0, v1, -0x1
                }
                else
                {
                    c.V0 = c.V1 - 1;                              // addiu v0, v1, -0x1
                    p.WriteU16(c.A2 + 142, (ushort)c.V0);                     // sh v0, (0x0000008E)(a2)
                    c.V0 = p.ReadU16(c.A2 + 142);                     // lhu v0, (0x0000008E)(a2)
                    c.V0 = (uint)(c.V0 < 16384 ? 1 : 0);        // sltiu v0, v0, 0x4000
                    if (c.V0 == 0)                                // beq v0, zero, L8019C57C
                    {
                        c.V0 = 1;                                 // addiu v0, zero, 0x1
                        goto L7;                               // b L8019C578
                    }
                    c.V0 = 1;                                 // addiu v0, zero, 0x1
                    p.WriteU16(c.A2 + 142, (ushort)0);                        // sh zero, (0x0000008E)(a2)
                    goto L7;                                   // b L8019C578
                }
                c.V0 = c.V1 + 1;                                  // addiu v0, v1, 0x1
                p.WriteU16(c.A2 + 142, (ushort)c.V0);                         // sh v0, (0x0000008E)(a2)
                c.V0 = p.ReadU16(c.A2 + 142);                         // lhu v0, (0x0000008E)(a2)
                c.V0 = (uint)(c.V0 < 16 ? 1 : 0);            // sltiu v0, v0, 0x10
                if (c.V0 != 0)                                        // bne v0, zero, L8019C578
                {
                    c.V0 = 1;                                         // addiu v0, zero, 0x1
                    goto L7;
                }
                c.V0 = 1;                                     // addiu v0, zero, 0x1
                c.V0 = 16399;                        // addiu v0, zero, 0x400F
                p.WriteU16(c.A2 + 142, (ushort)c.V0);                         // sh v0, (0x0000008E)(a2)
            }
            c.V0 = 1;                                         // addiu v0, zero, 0x1
        // v0 is always 1 here. a1 selects the step. Step 0 fills the bytes from the record and
        // returns 0. Step 1 runs the brightness and offset pass and returns 0. Step 2 returns 1
        // only when PrimDecreaseBrightness_nz1 returns zero. Any other value, negative included,
        // returns 0 with nothing more done.
        L7:
            if (c.A1 == c.V0)                                     // beq a1, v0, L8019C634
            {
                c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);         // slti v0, a1, 0x2
            }
            else
            {
                c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);     // slti v0, a1, 0x2
                if (c.V0 != 0)                                    // bne v0, zero, L8019C5C8
                {
                    if (c.A1 == 0)
                    {
                        c.V0 = 528;                       // addiu v0, zero, 0x210
                        goto L5;
                    }
                    c.V0 = 528;                       // addiu v0, zero, 0x210
                    c.V0 = 0;                                     // addiu v0, zero, 0
                    goto L3;                               // b L8019C670
                }
                c.V0 = 2;                                         // addiu v0, zero, 0x2
                if (c.A1 == c.V0)
                {
                    c.A0 = c.S0;                                  // addu a0, s0, zero
                    goto L2;
                }
                c.A0 = c.S0;                                  // addu a0, s0, zero
                c.V0 = 0;                                         // addiu v0, zero, 0
                goto L3;                               // b L8019C670
            // Step 0 stores record bytes 0 and 1, and those plus bytes 2 and 4, into the byte
            // pairs. The byte sums wrap at 256; for example, 250 + 10 stores 4.
            L5:
                p.WriteU16(c.S0 + 14, (ushort)c.V0);                       // sh v0, (0x0000000E)(s0)
                c.V0 = p.ReadU8(c.A3);                    // lbu v0, (0x00000000)(a3)
                p.WriteU8(c.S0 + 36, (byte)c.V0);                         // sb v0, (0x00000024)(s0)
                p.WriteU8(c.S0 + 12, (byte)c.V0);                         // sb v0, (0x0000000C)(s0)
                c.V0 = p.ReadU8(c.A3);                    // lbu v0, (0x00000000)(a3)
                c.V1 = p.ReadU8(c.A3 + 2);                // lbu v1, (0x00000002)(a3)
                c.V0 += c.V1;                                         // addu v0, v0, v1
                p.WriteU8(c.S0 + 48, (byte)c.V0);                         // sb v0, (0x00000030)(s0)
                p.WriteU8(c.S0 + 24, (byte)c.V0);                         // sb v0, (0x00000018)(s0)
                c.V0 = p.ReadU8(c.A3 + 1);                // lbu v0, (0x00000001)(a3)
                p.WriteU8(c.S0 + 25, (byte)c.V0);                         // sb v0, (0x00000019)(s0)
                p.WriteU8(c.S0 + 13, (byte)c.V0);                         // sb v0, (0x0000000D)(s0)
                c.V0 = p.ReadU8(c.A3 + 1);                // lbu v0, (0x00000001)(a3)
                c.V1 = p.ReadU8(c.A3 + 4);                // lbu v1, (0x00000004)(a3)
                c.V0 += c.V1;                                         // addu v0, v0, v1
                p.WriteU8(c.S0 + 49, (byte)c.V0);                         // sb v0, (0x00000031)(s0)
                p.WriteU8(c.S0 + 37, (byte)c.V0);                         // sb v0, (0x00000025)(s0)
                // Setting the object's byte at 132 to 128 means the step 1 ramp leaves it
                // unchanged, since that ramp only grows values below 128.
                c.A0 = 2147942400u;                            // lui a0, 0x8002
                c.A0 = p.ReadU32(c.A0 - 15432);                     // lw a0, (0xFFFFC438)(a0)
                c.V0 = p.ReadU16(c.A0 + 36);                          // lhu v0, (0x00000024)(a0)
                c.V1 = 10;                                           // addiu v1, zero, 0xA
                p.WriteU16(c.S0 + 50, (ushort)c.V1);                       // sh v1, (0x00000032)(s0)
                c.V0 += 1;                                            // addiu v0, v0, 0x1
                p.WriteU16(c.S0 + 38, (ushort)c.V0);                       // sh v0, (0x00000026)(s0)
                c.V0 = 128;                                           // addiu v0, zero, 0x80
                p.WriteU8(c.A0 + 132, (byte)c.V0);                        // sb v0, (0x00000084)(a0)
                goto L6;
            }
            c.V0 = 2147942400u;                            // lui v0, 0x8002
            c.V0 = p.ReadU32(c.V0 - 15432);                     // lw v0, (0xFFFFC438)(v0)
            // The sign of rsin is dropped below, so the brightness follows |sin| of the angle at
            // 130.
            c.A0 = (uint)(short)p.ReadU16(c.V0 + 130);         // lh a0, (0x00000082)(v0)
            c.RA = 2149309516u;
            SoTN_main.rsin(c, m);
            c.A0 = 2147942400u;                            // lui a0, 0x8002
            c.A0 = p.ReadU32(c.A0 - 15432);                     // lw a0, (0xFFFFC438)(a0)
            c.V1 = p.ReadU8(c.A0 + 132);              // lbu v1, (0x00000084)(a0)
            if ((int)c.V0 < 0)                                    // bgez v0, L8019C6B4
            {
                c.V0 = 0 - c.V0;                                    // subu v0, zero, v0
            }
            // The byte at 132 is at most 255 and |rsin| is at most 4096, so the product shifted
            // right by 12 always fits one byte; for example, 128 × 2048 >> 12 = 64.
            long b = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.V1 = p.ReadU16(c.A0 + 142);                     // lhu v1, (0x0000008E)(a0)
            // Only the low four bits of that bouncing counter are kept, so the value stored at 14
            // runs from 528 up to 543 and back as the counter rises and falls.
            c.V1 &= 15;                                       // andi v1, v1, 0xF
            c.V0 = c.LO;
            c.V0 >>= 12;                                          // sra v0, v0, 12
            p.WriteU8(c.S0 + 6, (byte)c.V0);                          // sb v0, (0x00000006)(s0)
            p.WriteU8(c.S0 + 5, (byte)c.V0);                          // sb v0, (0x00000005)(s0)
            p.WriteU8(c.S0 + 4, (byte)c.V0);                          // sb v0, (0x00000004)(s0)
            // The word at 4 is read only after its three low bytes are set, so the byte at 7 is
            // carried along unchanged into 16, 28 and 40, and all four groups end up equal.
            c.A0 = p.ReadU32(c.S0 + 4);                           // lw a0, (0x00000004)(s0)
            c.A1 = p.ReadU32(c.S0 + 4);                           // lw a1, (0x00000004)(s0)
            c.A2 = p.ReadU32(c.S0 + 4);                           // lw a2, (0x00000004)(s0)
            c.V1 += 528;                                      // addiu v1, v1, 0x210
            p.WriteU16(c.S0 + 14, (ushort)c.V1);                       // sh v1, (0x0000000E)(s0)
            p.WriteU32(c.S0 + 16, c.A0);                          // sw a0, (0x00000010)(s0)
            p.WriteU32(c.S0 + 28, c.A1);                          // sw a1, (0x0000001C)(s0)
            p.WriteU32(c.S0 + 40, c.A2);                          // sw a2, (0x00000028)(s0)
            c.A0 = 2147942400u;                            // lui a0, 0x8002
            c.A0 = p.ReadU32(c.A0 - 15432);                     // lw a0, (0xFFFFC438)(a0)
            c.V0 = 55;                                         // addiu v0, zero, 0x37
            p.WriteU16(c.S0 + 50, (ushort)c.V0);                       // sh v0, (0x00000032)(s0)
            c.V0 = p.ReadU8(c.A0 + 132);              // lbu v0, (0x00000084)(a0)
            // The byte at 132 grows by 16 per call while it is below 128. From 0 it reaches 128
            // after eight calls and then holds; a start of 120 ends at 136. It never wraps, since
            // 127 + 16 = 143.
            c.V0 = (uint)(c.V0 < 128 ? 1 : 0);           // sltiu v0, v0, 0x80
            if (c.V0 != 0)                                        // bne v0, zero, L8019C740
            {
                c.V0 = p.ReadU8(c.A0 + 132);          // lbu v0, (0x00000084)(a0)
                c.V0 += 16;                                       // addiu v0, v0, 0x10
                p.WriteU8(c.A0 + 132, (byte)c.V0);                        // sb v0, (0x00000084)(a0)
            }
            c.V0 = 2147942400u;                            // lui v0, 0x8002
            c.V0 = p.ReadU32(c.V0 - 15432);                     // lw v0, (0xFFFFC438)(v0)
            c.A0 = (uint)(short)p.ReadU16(c.V0 + 130);         // lh a0, (0x00000082)(v0)
            c.RA = 2149309688u;
            SoTN_main.rsin(c, m);
            // Scaling by 4 and then shifting right by 12 limits the offset to ±4; for example,
            // rsin 2048 gives 2 and rsin -4096 gives -4. The arithmetic shift keeps the sign.
            c.V0 <<= 2;                                           // sll v0, v0, 2
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = p.ReadU16(c.S0 + 22);                          // lhu v1, (0x00000016)(s0)
            c.A0 = 2147942400u;                            // lui a0, 0x8002
            c.A0 = p.ReadU32(c.A0 - 15432);                     // lw a0, (0xFFFFC438)(a0)
            c.V1 += c.V0;                                         // addu v1, v1, v0
            p.WriteU16(c.S0 + 22, (ushort)c.V1);                       // sh v1, (0x00000016)(s0)
            p.WriteU16(c.S0 + 10, (ushort)c.V1);                       // sh v1, (0x0000000A)(s0)
            c.A0 = (uint)(short)p.ReadU16(c.A0 + 130);         // lh a0, (0x00000082)(a0)
            c.RA = 2149309732u;
            SoTN_main.rcos(c, m);
            // rcos scaled by 2 gives at most ±2. It is added here to the halfwords at 32 and 8 and
            // subtracted below from 44 and 20, so the two pairs move apart or together by the same
            // amount.
            c.V0 <<= 1;                                           // sll v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = p.ReadU16(c.S0 + 32);                          // lhu v1, (0x00000020)(s0)
            c.A0 = 2147942400u;                            // lui a0, 0x8002
            c.A0 = p.ReadU32(c.A0 - 15432);                     // lw a0, (0xFFFFC438)(a0)
            c.V1 += c.V0;                                         // addu v1, v1, v0
            p.WriteU16(c.S0 + 32, (ushort)c.V1);                       // sh v1, (0x00000020)(s0)
            p.WriteU16(c.S0 + 8, (ushort)c.V1);                        // sh v1, (0x00000008)(s0)
            // The pointer and the angle are loaded again because the previous call may change the
            // argument and temporary registers.
            c.A0 = (uint)(short)p.ReadU16(c.A0 + 130);         // lh a0, (0x00000082)(a0)
            c.RA = 2149309776u;
            SoTN_main.rcos(c, m);
            c.V0 <<= 1;                                           // sll v0, v0, 1
            c.V1 = p.ReadU16(c.S0 + 44);                          // lhu v1, (0x0000002C)(s0)
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 -= c.V0;                                         // subu v1, v1, v0
            p.WriteU16(c.S0 + 44, (ushort)c.V1);                       // sh v1, (0x0000002C)(s0)
            p.WriteU16(c.S0 + 20, (ushort)c.V1);                       // sh v1, (0x00000014)(s0)
            c.V1 = 2147942400u;                            // lui v1, 0x8002
            c.V1 = p.ReadU32(c.V1 - 15432);                     // lw v1, (0xFFFFC438)(v1)
            // The angle at 130 advances by 48 only after all three trig calls, so they share one
            // angle per call. The 16-bit store lets it wrap.
            c.V0 = p.ReadU16(c.V1 + 130);                         // lhu v0, (0x00000082)(v1)
            c.V0 += 48;                                           // addiu v0, v0, 0x30
            p.WriteU16(c.V1 + 130, (ushort)c.V0);                         // sh v0, (0x00000082)(v1)
            goto L6;
        L2:
            c.A1 = 7u;
            c.RA = 2149309840u;
            PrimDecreaseBrightness_nz1(c, m);
            if (c.V0 != 0)                                        // bne v0, zero, L8019C840
            {
                c.V0 = 8;                                         // addiu v0, zero, 0x8
            }
            else
            {
                c.V0 = 8;                                         // addiu v0, zero, 0x8
                p.WriteU16(c.S0 + 50, (ushort)c.V0);                       // sh v0, (0x00000032)(s0)
                c.V0 = 1;                                         // addiu v0, zero, 0x1
                goto L3;                                       // b L8019C670
            }
        L6:
            c.V0 = 0;                                         // or v0, zero, zero
        L3:
            c.RA = p.ReadU32(c.SP + 20);                          // lw ra, (0x00000014)(sp)
            c.S0 = p.ReadU32(c.SP + 16);                          // lw s0, (0x00000010)(sp)
            c.SP += 24;                                           // addiu sp, sp, 0x18
        }

        /// <summary>
        /// Runs only when the low three bits of the word at the fixed address are zero. A nonzero
        /// result from the dispatched call is passed, together with 66 and the object, to
        /// CreateEntityFromEntity_nz1, and then receives the object's halfwords at 30 and 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void VandalSwordTriggerDeath(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 2147745792u;                            // lui v0, 0x8008
            c.V0 = p.ReadU32(c.V0 - 13928);                     // lw v0, (0xFFFFCA18)(v0)
            c.SP -= 24;                                           // addiu sp, sp, -0x18
            p.WriteU32(c.SP + 20, c.RA);                          // sw ra, (0x00000014)(sp)
            c.V0 &= 7;                                        // andi v0, v0, 0x7
            if (c.V0 != 0)                                        // bne v0, zero, L8019C990
            {
                // s0 is saved on both paths, so the restore at the end is always valid.
                p.WriteU32(c.SP + 16, c.S0);                          // sw s0, (0x00000010)(sp)
            }
            else
            {
                p.WriteU32(c.SP + 16, c.S0);                          // sw s0, (0x00000010)(sp)
                c.A0 = 2148007936u;                            // lui a0, 0x8007
                c.A0 -= 10152u;                                  // addiu a0, a0, -0x27A8
                // a1 is set 6016 bytes past a0, so the call receives a start address and an end
                // address.
                c.A1 = c.A0 + 6016;                      // addiu a1, a0, 0x1780
                c.RA = 2149309928u;
                Dispatcher.Call(c, m, 2149254028u);
                c.S0 = c.V0;                                  // or s0, v0, zero
                if (c.S0 == 0)                                    // beq s0, zero, L8019C974
                {
                    c.A0 = 66;                         // addiu a0, zero, 0x42
                }
                else
                {
                    c.A0 = 66;                         // addiu a0, zero, 0x42
                    c.A1 = 2147942400u;                        // lui a1, 0x8002
                    c.A1 = p.ReadU32(c.A1 - 15432);                 // lw a1, (0xFFFFC438)(a1)
                    c.A2 = c.S0;                              // addu a2, s0, zero
                    c.RA = 2149309956u;
                    CreateEntityFromEntity_nz1(c, m);
                    // The object pointer is reloaded because the call may change v0 and the
                    // argument registers.
                    c.V0 = 2147942400u;                        // lui v0, 0x8002
                    c.V0 = p.ReadU32(c.V0 - 15432);                 // lw v0, (0xFFFFC438)(v0)
                    c.V1 = p.ReadU16(c.V0 + 30);              // lhu v1, (0x0000001E)(v0)
                    p.WriteU16(c.S0 + 30, (ushort)c.V1);                   // sh v1, (0x0000001E)(s0)
                    c.V0 = p.ReadU16(c.V0 + 20);              // lhu v0, (0x00000014)(v0)
                    p.WriteU16(c.S0 + 20, (ushort)c.V0);                   // sh v0, (0x00000014)(s0)
                }
            }
            c.RA = p.ReadU32(c.SP + 20);                          // lw ra, (0x00000014)(sp)
            c.S0 = p.ReadU32(c.SP + 16);                          // lw s0, (0x00000010)(sp)
            c.SP += 24;                                       // addiu sp, sp, 0x18
        }
        /// <summary>
        /// Moves the signed halfword at a0 one step of a2 toward a1. Within less than a step it
        /// snaps to a1 and returns 1; otherwise it moves and returns 0. For example, 100 toward 90
        /// by 4 gives 96, and 92 toward 90 by 4 gives 90 and returns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApproachTarget(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 16;
            c.A3 = (uint)(short)p.ReadU16(c.A0);            // lh a3, (0x00000000)(a0)
            c.T1 = c.A1;                                          // addu t1, a1, zero
            c.A1 <<= 16;                                          // sll a1, a1, 16
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.A2 << 16;                                    // sll v0, a2, 16
            c.V0 = (uint)((int)c.V0 >> 16);
            // The distance is taken on sign-extended 32-bit values, so far-apart halfwords do not
            // wrap; for example, 30000 and -30000 give 60000.
            c.V1 = c.A3 - c.A1;                                   // subu v1, a3, a1
            if ((int)c.V1 < 0)                                    // bgez v1, L8019BED0
            {
                c.V1 = 0 - c.V1;                                    // subu v1, zero, v1
            }
            // Equal values snap when the step is positive. A step of zero never snaps, leaves the
            // value unchanged and returns 0.
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);  // slt v1, v1, v0
            if (c.V1 == 0)                                        // beq v1, zero, L8019BEE0
            {
                c.T0 = c.A3;                                      // addu t0, a3, zero
            }
            else
            {
                c.T0 = c.A3;                                      // addu t0, a3, zero
                p.WriteU16(c.A0, (ushort)c.T1);                           // sh t1, (0x00000000)(a0)
                c.V0 = 1;                                   // b L8019BF18
                goto L3;                                 // addiu v0, zero, 0x1
            }
            c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);    // slt v0, a1, a3
            if (c.V0 == 0)                                        // beq v0, zero, L8019BF00
            {
                c.V0 = c.T0 - c.A2;                                   // subu v0, t0, a2
            }
            else
            {
                c.V0 = c.T0 - c.A2;                                   // subu v0, t0, a2
                p.WriteU16(c.A0, (ushort)c.V0);                            // sh v0, (0x00000000)(a0)
            }
            // The value is read back after any decrease. At most one of the two moves applies per
            // call, unless the stored result wraps past 16 bits.
            c.V0 = (uint)(short)p.ReadU16(c.A0);                // lh v0, (0x00000000)(a0)
            c.V1 = c.V0;                                          // addu v1, v0, zero
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);    // slt v0, v0, a1
            if (c.V0 == 0)                                        // beq v0, zero, L8019BF2C
            {
                c.V0 = c.A2 + c.V1;                                   // addu v0, a2, v1
            }
            else
            {
                c.V0 = c.A2 + c.V1;                                   // addu v0, a2, v1
                p.WriteU16(c.A0, (ushort)c.V0);                            // sh v0, (0x00000000)(a0)
            }
            c.V0 = 0;                                         // addiu v0, zero, 0
        L3:
            c.SP += 16;                                           // addiu sp, sp, 0x10
        }
    }
}
