/*
 * Per-frame update routines for several stage objects, all working on the register context c and
 * memory m. Each routine takes its object's address in A0 and copies it into a saved register. It
 * keeps the object's state in fields at fixed byte offsets, and the 16-bit field at offset 44
 * usually selects the phase. The lever sets the global byte at 2147745792 - 16868 to 1, and
 * func_801B1E38 waits in its phase 1 until that byte is nonzero. func_801B1E38 then launches nodes
 * of its linked list and drives every launched node through RNO3_DoorCascadePhysics.
 * RNO3_UpdateWeightChains stacks the nodes of another list into rectangles.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Sets the object up on a zero offset-44 field and animates it on every call. When
        /// RNO3_AnimateEntity returns zero, the routine at 2149282504 is called with the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityLightningThunder(CpuContext c, IMemory m)
        {
            // Every memory access uses the PSMemory view, so m must be a PSMemory or this cast
            // throws.
            PSMemory ram = (PSMemory)m;
            // Reserves a 24-byte stack frame with S0 at +16 and RA at +20. Every path ends in the
            // epilogue that reloads both, so the caller's S0 and return address survive the nested
            // calls.
            c.SP = c.SP - 24;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.RA);
            // A zero halfword at offset 44 runs the setup below. Any other value jumps straight to
            // animation.
            c.V0 = ram.ReadU16(c.S0 + 44);
            if (c.V0 != 0)
            {
                goto block_15;
            }
            // RA is loaded before each call with the address the call returns to. Callees save and
            // restore it in the same way as this method does.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2372;
            c.RA = 2149259536;
            RNO3_InitializeEntity(c, m);
            // The mask 0xF800FFFF clears bits 16 through 26 of the word at offset 52 and keeps all
            // other bits.
            unchecked { c.A0 = (uint)0xf800ffff; }
            c.V0 = ram.ReadU32(c.S0 + 52);
            c.V1 = 42;
            ram.WriteU16(c.S0 + 36, (ushort)(c.V1));
            c.V0 = c.V0 & c.A0;
            ram.WriteU32(c.S0 + 52, c.V0);
            c.RA = 2149259568;
            Random_rno3(c, m);
            c.A0 = 1637;
            c.A1 = 64;
            c.A2 = ram.ReadU16(c.S0 + 2);
            // Only bit 0 of the random value is kept, so offset 20 becomes 0 or 1.
            c.V0 = c.V0 & 1;
            ram.WriteU16(c.S0 + 20, (ushort)(c.V0));
            // A function address is read from a global word and called indirectly with A0 = 1637,
            // A1 = 64 and the A2 computed next.
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14248);
            // Shifting left 16 and then arithmetic-right 20 sign-extends the halfword at offset 2
            // and divides it by 16, rounding down. For example, 256 gives 16, and 16 - 8 = 8 is
            // passed; 0xFFF0 (-16) gives -1, and -9 is passed.
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 20);
            c.A2 = c.A2 - 8;
            c.RA = 2149259612;
            {
                uint _j_tgt = c.V0;
                Dispatcher.Call(c, m, _j_tgt);
            }
            // The setup path falls through to here, so the first call also animates.
            block_15:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3996;
            c.A1 = c.S0;
            c.RA = 2149259628;
            RNO3_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                goto block_17;
            }
            c.A0 = c.S0;
            c.RA = 2149259644;
            {
                // Dispatch 'jal' to call $2149282504
                Dispatcher.Call(c, m, 2149282504);
            }
            block_17:
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Sets up a short-lived object on a zero offset-44 field and counts the halfword at offset
        /// 128 down on every call. When the count reaches zero, the routine at 2149282504 is called
        /// with the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1990(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 24;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.RA);
            c.V0 = ram.ReadU16(c.S0 + 44);
            if (c.V0 != 0)
            {
                goto block_27;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2372;
            c.RA = 2149259712;
            RNO3_InitializeEntity(c, m);
            // The same mask as above clears bits 16 to 26 of the word at offset 52.
            unchecked { c.A0 = (uint)0xf800ffff; }
            c.V0 = ram.ReadU32(c.S0 + 52);
            c.V1 = 41;
            ram.WriteU16(c.S0 + 36, (ushort)(c.V1));
            // The halfword at offset 48 is scaled by 4 to index a table of 4-byte entries at
            // 2149056512 + 4008. The entry's two halfwords are each subtracted from 256 to give
            // the halfwords at offsets 2 and 6. For example, index 3 reads the table at +4020 and
            // +4022; values 16 and 32 there give 240 and 224.
            c.V1 = ram.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & c.A0;
            c.V1 = c.V1 << 2;
            ram.WriteU32(c.S0 + 52, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 48);
            c.A0 = 256;
            // Offset 86 receives the offset-48 index plus 34.
            c.V0 = c.V0 + 34;
            ram.WriteU16(c.S0 + 86, (ushort)(c.V0));
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V0 = ram.ReadU16(c.At + 4008);
            c.V1 = ram.ReadU16(c.S0 + 48);
            c.V0 = c.A0 - c.V0;
            c.V1 = c.V1 << 2;
            ram.WriteU16(c.S0 + 2, (ushort)(c.V0));
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V1 = ram.ReadU16(c.At + 4010);
            // The countdown at offset 128 starts at 5.
            c.V0 = 5;
            ram.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.A0 = c.A0 - c.V1;
            ram.WriteU16(c.S0 + 6, (ushort)(c.A0));
            block_27:
            c.V0 = ram.ReadU16(c.S0 + 128);
            c.V0 = c.V0 - 1;
            ram.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto block_29;
            }
            c.A0 = c.S0;
            c.RA = 2149259856;
            {
                // Dispatch 'jal' to call $2149282504
                Dispatcher.Call(c, m, 2149282504);
            }
            block_29:
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Moves one list node through the phases held in its byte at offset 43. Phase 0 does
        /// nothing. Phase 1 launches the node and moves it, phase 2 only moves it, phase 3 writes 8
        /// to offset 50 and resets the phase to 0, and higher values do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_DoorCascadePhysics(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 24;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.RA);
            c.V1 = ram.ReadU8(c.S0 + 43);
            c.V0 = 2;
            // Phase 2 skips the phase tests and goes straight to the motion code.
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 3) ? 1u : 0;
            }
            else
            {
                c.V0 = ((int)c.V1 < 3) ? 1u : 0;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        goto block_36;
                    }
                    goto block_33;
                }
                // Phase 3 goes to the reset block; any phase above 3 exits without changes.
                c.V0 = 3;
                if (c.V1 == c.V0)
                {
                    c.V0 = 8;
                    goto block_32;
                }
                c.V0 = 8;
                goto block_36;
                // Launch: the horizontal offset A1 is (Random & 15) - 8, so it lies in -8..7.
                block_33:
                c.RA = 2149259960;
                Random_rno3(c, m);
                c.V0 = c.V0 & 15;
                // The base x is the halfword at +2 of the object whose address is stored in the
                // global word at 2147942400 - 15432.
                c.V1 = 2147942400;
                c.V1 = ram.ReadU32(c.V1 - 15432);
                c.A1 = c.V0 - 8;
                c.V1 = ram.ReadU16(c.V1 + 2);
                // The integer y is set to 156, and the fraction halfwords at 20 and 22 are
                // cleared.
                c.V0 = 156;
                ram.WriteU16(c.S0 + 10, (ushort)(c.V0));
                ram.WriteU16(c.S0 + 20, (ushort)(0));
                ram.WriteU16(c.S0 + 22, (ushort)(0));
                c.V1 = c.V1 + c.A1;
                // The sign of the horizontal velocity follows the offset. A positive offset stores
                // Random << 6; zero or negative stores the negated value, so an offset of 0 moves
                // left.
                if ((int)c.A1 <= 0)
                {
                    ram.WriteU16(c.S0 + 8, (ushort)(c.V1));
                }
                else
                {
                    ram.WriteU16(c.S0 + 8, (ushort)(c.V1));
                    c.RA = 2149260016;
                    Random_rno3(c, m);
                    c.V0 = c.V0 << 6;
                    goto block_35;
                }
                c.RA = 2149260032;
                Random_rno3(c, m);
                c.V0 = 0 - c.V0;
                c.V0 = c.V0 << 6;
                block_35:
                ram.WriteU32(c.S0 + 44, c.V0);
                c.RA = 2149260048;
                Random_rno3(c, m);
                // Vertical velocity is (Random << 8) + 0xFFFC0000. As a signed 16.16 value, the
                // added constant is -4.0.
                c.V0 = c.V0 << 8;
                unchecked { c.V1 = (uint)0xfffc0000; }
                c.V0 = c.V0 + c.V1;
                ram.WriteU32(c.S0 + 32, c.V0);
                c.V0 = ram.ReadU8(c.S0 + 43);
                // Offset 50 becomes 2 and the phase advances to 2, so later calls only move the
                // node.
                c.V1 = 2;
                ram.WriteU16(c.S0 + 50, (ushort)(c.V1));
                c.V0 = c.V0 + 1;
                ram.WriteU8(c.S0 + 43, (byte)(c.V0));
            }
            // Positions are 16.16 fixed point: the sign-extended integer sits at 8 (x) or 10 (y),
            // and the fraction at 20 or 22. The word velocities at 44 and 32 are added, and the
            // results are split back into the same halfwords.
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 8);
            c.V1 = ram.ReadU16(c.S0 + 20);
            c.A0 = ram.ReadU32(c.S0 + 32);
            c.V0 = c.V0 << 16;
            c.A1 = c.V0 + c.V1;
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 10);
            c.V0 = ram.ReadU16(c.S0 + 22);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + c.A0;
            c.V0 = ram.ReadU32(c.S0 + 44);
            c.A0 = ram.ReadU32(c.S0 + 32);
            ram.WriteU16(c.S0 + 22, (ushort)(c.V1));
            c.A1 = c.A1 + c.V0;
            c.V0 = (uint)((int)c.A1 >> 16);
            ram.WriteU16(c.S0 + 8, (ushort)(c.V0));
            c.V0 = (uint)((int)c.V1 >> 16);
            // Gravity adds 16384 (0.25) per call. A velocity above 393216 (6.0) advances the phase
            // to 3, so the next call resets the node. Starting from -0x40000, the 41st addition
            // gives 0x64000 and triggers the change.
            c.A0 = c.A0 + 16384;
            ram.WriteU16(c.S0 + 10, (ushort)(c.V0));
            c.V0 = 393216;
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
            ram.WriteU16(c.S0 + 20, (ushort)(c.A1));
            if (c.V0 == 0)
            {
                ram.WriteU32(c.S0 + 32, c.A0);
                goto block_36;
            }
            ram.WriteU32(c.S0 + 32, c.A0);
            c.V0 = ram.ReadU8(c.S0 + 43);
            c.V0 = c.V0 + 1;
            ram.WriteU8(c.S0 + 43, (byte)(c.V0));
            goto block_36;
            // Reset: offset 50 takes the 8 loaded in A0's place, and the phase byte returns to 0.
            block_32:
            ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
            ram.WriteU8(c.S0 + 43, (byte)(0));
            block_36:
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Swings a lever angle held in the signed halfword at offset 30. Every call places a point
        /// at offsets 188 and 192 around the object's base words.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityCavernDoorLever(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // The 32-byte frame holds S0, S1, S2 and RA, and all four are restored in the
            // epilogue.
            c.SP = c.SP - 32;
            ram.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            ram.WriteU32(c.SP + 28, c.RA);
            ram.WriteU32(c.SP + 20, c.S1);
            ram.WriteU32(c.SP + 16, c.S0);
            // Offset 44 selects the path: 0 runs setup and falls into the swing, 1 swings, and any
            // other value only recomputes the point.
            c.V1 = ram.ReadU16(c.S2 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    goto block_39;
                }
                goto block_38;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2612;
            c.RA = 2149260300;
            RNO3_InitializeEntity(c, m);
            // Setup writes 18 to offset 86 and 0xFE00 (-512 signed) to the angle, and sets bit 2
            // of byte 25. It then calls 2149279132 with A0 = 58, A1 = the object and A2 = the
            // object + 188.
            c.A0 = 58;
            c.V0 = 18;
            unchecked { c.V1 = (uint)0xfffffe00; }
            c.A1 = c.S2;
            ram.WriteU16(c.S2 + 86, (ushort)(c.V0));
            c.V0 = ram.ReadU8(c.S2 + 25);
            c.A2 = c.S2 + 188;
            ram.WriteU16(c.S2 + 30, (ushort)(c.V1));
            c.V0 = c.V0 | 4;
            ram.WriteU8(c.S2 + 25, (byte)(c.V0));
            c.RA = 2149260344;
            {
                // Dispatch 'jal' to call $2149279132
                Dispatcher.Call(c, m, 2149279132);
            }
            // If the global flag byte is already set, the angle starts at 0 instead of -512.
            c.V0 = 2147745792;
            c.V0 = ram.ReadU8(c.V0 - 16868);
            if (c.V0 != 0)
            {
                ram.WriteU16(c.S2 + 30, (ushort)(0));
            }
            block_38:
            c.V0 = (uint)(sbyte)ram.ReadU8(c.S2 + 320);
            if (c.V0 != 0)
            {
                c.V0 = ram.ReadU16(c.S2 + 30);
                // The angle gains 4 per call, and the shift tests the new signed value. From -512,
                // the 128th call reaches 0, which is not positive. The 129th call reaches 4, which
                // is clamped back to 0.
                c.V0 = c.V0 + 4;
                ram.WriteU16(c.S2 + 30, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if ((int)c.V0 > 0)
                {
                    // On reaching a positive angle, the angle is clamped to 0 and the flag byte is
                    // set to 1. The indirect function is called with 1653 only if the flag was
                    // still clear. Later calls rewrite 1 without calling.
                    c.S0 = 2147745792;
                    c.S0 = c.S0 - 16868;
                    ram.WriteU16(c.S2 + 30, (ushort)(0));
                    c.V0 = ram.ReadU8(c.S0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        c.V0 = 2147745792;
                        c.V0 = ram.ReadU32(c.V0 - 14372);
                        c.A0 = 1653;
                        c.RA = 2149260460;
                        {
                            uint _j_tgt = c.V0;
                            Dispatcher.Call(c, m, _j_tgt);
                        }
                        c.V0 = 1;
                    }
                    ram.WriteU8(c.S0, (byte)(c.V0));
                }
                else
                {
                    // While the angle is still moving, the same function is called with 1653 only
                    // when the low 4 bits of the global counter word are zero.
                    c.V0 = 2147745792;
                    c.V0 = ram.ReadU32(c.V0 - 13928);
                    c.V0 = c.V0 & 15;
                    if (c.V0 == 0)
                    {
                        c.V0 = 2147745792;
                        c.V0 = ram.ReadU32(c.V0 - 14372);
                        c.A0 = 1653;
                        c.RA = 2149260516;
                        {
                            uint _j_tgt = c.V0;
                            Dispatcher.Call(c, m, _j_tgt);
                        }
                    }
                }
            }
            block_39:
            c.S1 = ram.ReadU32(c.S2);
            c.A0 = (uint)(short)ram.ReadU16(c.S2 + 30);
            c.S0 = ram.ReadU32(c.S2 + 4);
            c.RA = 2149260536;
            {
                SoTN_main.rcos(c, m);
            }
            // (V << 2) + V, shifted left 7, equals V * 640. For example, a result of 4096 adds
            // 2,621,440.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 7;
            c.A0 = (uint)(short)ram.ReadU16(c.S2 + 30);
            c.S1 = c.S1 + c.V1;
            c.RA = 2149260560;
            {
                SoTN_main.rsin(c, m);
            }
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 7;
            c.S0 = c.S0 + c.V1;
            ram.WriteU32(c.S2 + 188, c.S1);
            ram.WriteU32(c.S2 + 192, c.S0);
            c.RA = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        
        /// <summary>
        /// Tracks a platform's horizontal movement. While the collision check reports nonzero, the
        /// change since the previous call is added to global halfwords.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityCavernDoorPlatform(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 24;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.RA);
            // Offset 44 equal to 0 runs setup and then falls into the collision code. Equal to 1,
            // it runs only the collision code. Any other value returns without touching the
            // snapshot.
            c.V1 = ram.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S0;
                    goto block_54;
                }
                c.A0 = c.S0;
                goto block_57;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2612;
            c.RA = 2149260676;
            RNO3_InitializeEntity(c, m);
            // Setup writes 17 to offset 86 and copies the word at 0 into 136, so the first
            // difference is zero.
            c.V0 = ram.ReadU32(c.S0);
            c.A0 = ram.ReadU32(c.S0);
            c.V1 = 17;
            ram.WriteU16(c.S0 + 86, (ushort)(c.V1));
            ram.WriteU32(c.S0 + 136, c.V0);
            ram.WriteU32(c.S0 + 136, c.A0);
            c.A0 = c.S0;
            block_54:
            c.A1 = 6;
            c.A2 = 5;
            c.A3 = 4;
            c.RA = 2149260720;
            RNO3_GetPlayerCollisionWith(c, m);
            if (c.V0 == 0)
            {
                ram.WriteU8(c.S0 + 132, (byte)(c.V0));
            }
            else
            {
                ram.WriteU8(c.S0 + 132, (byte)(c.V0));
                c.A1 = 2148073472;
                c.A1 = c.A1 + 29834;
                // dx is the signed halfword at 2 minus the one at 138, the upper half of the
                // snapshot word at 136. dx is added to the halfwords at 2147942400 + 13274 and
                // 2148073472 + 29834, and the halfword 4 bytes past each is incremented. For
                // example, moving from 98 to 100 adds 2.
                c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2);
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 138);
                c.V1 = 2147942400;
                c.V1 = ram.ReadU16(c.V1 + 13278);
                c.A0 = c.A0 - c.V0;
                c.V0 = 2147942400;
                c.V0 = ram.ReadU16(c.V0 + 13274);
                c.V1 = c.V1 + 1;
                c.At = 2147942400;
                ram.WriteU16(c.At + 13278, (ushort)(c.V1));
                c.V1 = 2148073472;
                c.V1 = ram.ReadU16(c.V1 + 29838);
                c.V0 = c.V0 + c.A0;
                c.At = 2147942400;
                ram.WriteU16(c.At + 13274, (ushort)(c.V0));
                c.V0 = ram.ReadU16(c.A1);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                ram.WriteU16(c.A1, (ushort)(c.V0));
                c.At = 2148073472;
                ram.WriteU16(c.At + 29838, (ushort)(c.V1));
            }
            // The snapshot is refreshed after the comparison, so the next call measures movement
            // since this one.
            c.V0 = ram.ReadU32(c.S0);
            c.V1 = ram.ReadU32(c.S0 + 4);
            ram.WriteU32(c.S0 + 136, c.V0);
            ram.WriteU32(c.S0 + 140, c.V1);
            block_57:
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Runs the door sequence: setup, waiting for the flag byte, shaking and revealing table
        /// entries. On every call it also updates any launched nodes of the list at offset 124.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1E38(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // The 40-byte frame saves S0, S1 and RA.
            c.SP = c.SP - 40;
            ram.WriteU32(c.SP + 28, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 32, c.RA);
            ram.WriteU32(c.SP + 24, c.S0);
            // Offset 44 selects the phase: 0 runs setup, 1 waits for the flag, and 2 shakes. Any
            // other value, including 3 and 128, only runs the node update at block_67.
            c.V1 = ram.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto block_67;
                    }
                    goto block_69;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto block_67;
                }
                goto block_71;
                block_69:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2612;
                c.RA = 2149260952;
                RNO3_InitializeEntity(c, m);
                // Setup copies three halfwords from the table at 2149056512 + 4026 into the
                // halfword array whose address is stored at 2147942400 + 12420. They go to indices
                // 137, 121 and 105, each 16 lower than the last; indices are doubled into byte
                // offsets.
                c.A3 = 137;
                c.A1 = 2149056512;
                c.A1 = c.A1 + 4026;
                c.A2 = 0;
                c.V0 = 10;
                ram.WriteU16(c.S1 + 86, (ushort)(c.V0));
                c.V0 = 159;
                ram.WriteU16(c.S1 + 36, (ushort)(c.V0));
                loop_73:
                Interrupts.Poll(c, m);
                c.A0 = ram.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.V0 = c.A3 << 1;
                c.V1 = 2147942400;
                c.V1 = ram.ReadU32(c.V1 + 12420);
                c.A2 = c.A2 + 1;
                c.V0 = c.V0 + c.V1;
                ram.WriteU16(c.V0, (ushort)(c.A0));
                c.V0 = ((int)c.A2 < 3) ? 1u : 0;
                if (c.V0 == 0)
                {
                    goto block_74;
                }
                c.A3 = c.A3 - 16;
                goto loop_73;
                block_74:
                c.A3 = c.A3 - 16;
                // Setup ends with 128 at offset 44 and 0 at offset 86. Since 128 is not 0 to 2,
                // later calls only update nodes until offset 44 holds 1 or 2.
                c.V0 = 128;
                ram.WriteU16(c.S1 + 44, (ushort)(c.V0));
                ram.WriteU16(c.S1 + 86, (ushort)(0));
                goto block_67;
            }
            // Phase 1 waits until the global flag byte is nonzero; the lever is the one that sets
            // this byte. It then calls the indirect function with 1545 and advances to phase 2.
            c.V0 = 2147745792;
            c.V0 = ram.ReadU8(c.V0 - 16868);
            if (c.V0 == 0)
            {
                goto block_67;
            }
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            c.A0 = 1545;
            c.RA = 2149261084;
            {
                uint _j_tgt = c.V0;
                Dispatcher.Call(c, m, _j_tgt);
            }
            c.V0 = ram.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto block_67;
            block_71:
            c.V0 = ram.ReadU32(c.S1 + 4);
            c.V1 = ram.ReadU32(c.S1 + 128);
            c.V0 = c.V0 + 24576;
            c.V1 = c.V1 + 1;
            ram.WriteU32(c.S1 + 128, c.V1);
            c.V1 = c.V1 & 1;
            if (c.V1 == 0)
            {
                ram.WriteU32(c.S1 + 4, c.V0);
            }
            else
            {
                ram.WriteU32(c.S1 + 4, c.V0);
                c.V0 = ram.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + 1;
                goto block_83;
            }
            c.V0 = ram.ReadU16(c.S1 + 2);
            c.V0 = c.V0 - 1;
            block_83:
            ram.WriteU16(c.S1 + 2, (ushort)(c.V0));
            // The count of revealed entries is (y - 136) / 16 rounded toward zero; negatives use y
            // - 121, which is 15 more, before the shift. For example, y = 170 gives 2, and y = 130
            // gives 9 >> 4 = 0. y = 200 gives 4, which is capped at 3 and moves the phase to 3.
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 6);
            c.T0 = c.V1 - 136;
            if ((int)c.T0 >= 0)
            {
                c.V0 = c.T0;
            }
            else
            {
                c.V0 = c.T0;
                c.V0 = c.V1 - 121;
            }
            c.T0 = (uint)((int)c.V0 >> 4);
            c.V0 = ((int)c.T0 < 4) ? 1u : 0;
            if (c.V0 != 0)
            {
                c.A3 = 118;
                goto block_86;
            }
            c.A3 = 118;
            c.T0 = 3;
            c.V0 = 3;
            ram.WriteU16(c.S1 + 44, (ushort)(c.V0));
            block_86:
            c.A1 = 2149056512;
            c.A1 = c.A1 + 4026;
            if ((int)c.T0 <= 0)
            {
                c.A2 = 0;
                goto block_89;
            }
            c.A2 = 0;
            loop_90:
            Interrupts.Poll(c, m);
            c.A0 = ram.ReadU16(c.A1);
            c.A1 = c.A1 + 2;
            c.V0 = c.A3 << 1;
            c.V1 = 2147942400;
            c.V1 = ram.ReadU32(c.V1 + 12420);
            c.A2 = c.A2 + 1;
            c.V0 = c.V0 + c.V1;
            ram.WriteU16(c.V0, (ushort)(c.A0));
            c.V0 = ((int)c.A2 < (int)c.T0) ? 1u : 0;
            if (c.V0 == 0)
            {
                goto block_91;
            }
            c.A3 = c.A3 + 16;
            goto loop_90;
            block_91:
            c.A3 = c.A3 + 16;
            block_89:
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.A0 = ram.ReadU32(c.S1 + 124);
                c.RA = 2149261312;
                RNO3_FindFirstUnkPrim(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.V0 = 1;
                    goto block_98;
                }
                c.V0 = 1;
                ram.WriteU8(c.S0 + 43, (byte)(c.V0));
                block_98:
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 15;
                if (c.V0 == 0)
                {
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149261368;
                    RNO3_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 6;
                    }
                    else
                    {
                        c.A0 = 6;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149261392;
                        {
                            // Dispatch 'jal' to call $2149279132
                            Dispatcher.Call(c, m, 2149279132);
                        }
                        c.V0 = 156;
                        ram.WriteU16(c.S0 + 6, (ushort)(c.V0));
                        c.RA = 2149261404;
                        Random_rno3(c, m);
                        c.V1 = ram.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 & 15;
                        c.V1 = c.V1 - 8;
                        c.V1 = c.V1 + c.V0;
                        ram.WriteU16(c.S0 + 2, (ushort)(c.V1));
                        c.A0 = ram.ReadU16(c.S1 + 36);
                        c.V0 = ram.ReadU8(c.S0 + 25);
                        c.V1 = 16;
                        ram.WriteU16(c.S0 + 48, (ushort)(c.V1));
                        c.V0 = c.V0 | 3;
                        ram.WriteU8(c.S0 + 25, (byte)(c.V0));
                        c.V0 = 192;
                        c.A0 = c.A0 + 2;
                        ram.WriteU16(c.S0 + 28, (ushort)(c.V0));
                        ram.WriteU16(c.S0 + 26, (ushort)(c.V0));
                        ram.WriteU16(c.S0 + 36, (ushort)(c.A0));
                    }
                }
            }
            block_67:
            c.V0 = ram.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.S0 = ram.ReadU32(c.S1 + 124);
                if (c.S0 != 0)
                {
                    loop_104:
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU8(c.S0 + 43);
                    if (c.V0 == 0)
                    {
                        goto block_105;
                    }
                    c.A0 = c.S0;
                    c.RA = 2149261528;
                    RNO3_DoorCascadePhysics(c, m);
                    block_105:
                    c.S0 = ram.ReadU32(c.S0);
                    if (c.S0 != 0)
                    {
                        goto loop_104;
                    }
                }
            }
            c.RA = ram.ReadU32(c.SP + 32);
            c.S1 = ram.ReadU32(c.SP + 28);
            c.S0 = ram.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }
        
        /// <summary>
        /// Stacks the nodes of a list as 16-wide, 32-tall rectangles below a base point. The nodes
        /// left over are then marked with 8 at offset 50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_UpdateWeightChains(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // The object comes from the global word at 2147942400 - 15432: x is its signed
            // halfword at 2 and y the one at 6. A nonzero A0 starts the stack 64 above y, and a
            // zero A0 starts it 16 above.
            c.V0 = 2147942400;
            c.V0 = ram.ReadU32(c.V0 - 15432);
            c.A1 = (uint)(short)ram.ReadU16(c.V0 + 6);
            c.A3 = (uint)(short)ram.ReadU16(c.V0 + 2);
            if (c.A0 == 0)
            {
                goto block_110;
            }
            c.A1 = c.A1 - 64;
            goto block_111;
            block_110:
            c.A1 = c.A1 - 16;
            block_111:
            c.V1 = ram.ReadU32(c.V0 + 124);
            // A start at zero or below lays out no node, and every node gets 8.
            if ((int)c.A1 <= 0)
            {
                c.V0 = c.A1;
                goto block_122;
            }
            // Each rectangle spans x - 8 to x + 8 and reaches 32 below its top. Its corners are
            // written to the pairs at 8/10, 20/22, 32/34 and 44/46, and offset 50 gets 2. Layout
            // stops once a bottom reaches zero or below. For example, y = 100 with A0 = 0 gives
            // spans 84..52, 52..20 and 20..-12.
            c.V0 = c.A1;
            c.A2 = c.A3 - 8;
            c.A0 = c.A3 + 8;
            c.A3 = 2;
            c.A1 = c.A1 - 32;
            loop_115:
            Interrupts.Poll(c, m);
            ram.WriteU16(c.V1 + 46, (ushort)(c.V0));
            ram.WriteU16(c.V1 + 34, (ushort)(c.V0));
            c.V0 = c.A1;
            ram.WriteU16(c.V1 + 32, (ushort)(c.A2));
            ram.WriteU16(c.V1 + 8, (ushort)(c.A2));
            ram.WriteU16(c.V1 + 44, (ushort)(c.A0));
            ram.WriteU16(c.V1 + 20, (ushort)(c.A0));
            ram.WriteU16(c.V1 + 22, (ushort)(c.V0));
            ram.WriteU16(c.V1 + 10, (ushort)(c.V0));
            ram.WriteU16(c.V1 + 50, (ushort)(c.A3));
            c.V1 = ram.ReadU32(c.V1);
            if ((int)c.A1 <= 0)
            {
                goto block_116;
            }
            c.A1 = c.A1 - 32;
            goto loop_115;
            block_116:
            c.A1 = c.A1 - 32;
            c.A1 = c.A1 + 32;
            block_122:
            if (c.V1 == 0)
            {
                goto block_123;
            }
            // Every remaining node gets 8 at offset 50. Offset 50 takes the same values 2 and 8
            // that RNO3_DoorCascadePhysics writes there.
            c.V0 = 8;
            loop_124:
            Interrupts.Poll(c, m);
            ram.WriteU16(c.V1 + 50, (ushort)(c.V0));
            c.V1 = ram.ReadU32(c.V1);
            if (c.V1 != 0)
            {
                goto loop_124;
            }
            block_123:
            return;
        }

    }
}
