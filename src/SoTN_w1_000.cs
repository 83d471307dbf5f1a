/*
 * Works on a shared CPU register context and a PSMemory through a set of entity and weapon
 * routines. Frames are opened by lowering SP and saving S0, S1 and RA. Arguments arrive in A0 to
 * A2 and results leave in V0, and other code is reached through Dispatcher.Call after RA is set.
 * Several methods read a shared word at 0x8017E0D0, which selects a 0x300-byte palette slot, a
 * sprite-bank offset or alternate field values. Others follow a pointer stored at 0x8006C3B8 to
 * one record that the speed and animation setters edit. EntityWeaponAttack fills an entity from
 * globals and a 16-byte table record, and passes it to 0x8017E0D4 when a check fails.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static class SoTN_w1_000
    {
        /// <summary>
        /// Takes an entity address in A0 and zeroes 47 consecutive words (188 bytes) from it.
        /// First, when bit 0x800000 of the word at +0x34 is set, it calls the function pointer
        /// stored at 0x8003C7B4 with the word at +0x64, so that call still sees the entity's
        /// contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            // Opens a 0x18-byte frame. S0 is saved because it holds the entity across the
            // dispatched call, and RA because it is overwritten before that call; both are
            // restored at the end.
            c.SP -= 0x18u;
            ram.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 0x14u, c.RA);
            c.V0 = ram.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            c.V0 = (c.V0 & c.V1);
            if (c.V0 != 0u) {
                c.V0 = 0x80040000u;
                // 0x80040000 - 0x384C is 0x8003C7B4; the word read there is the target handed to
                // Dispatcher.Call.
                c.V0 = ram.ReadU32(c.V0 - 0x384Cu);
                c.A0 = ram.ReadU32(c.S0 + 0x64u);
                // RA is loaded with the return address before every dispatch, which is why RA had
                // to be saved on entry.
                c.RA = 0x8017E10Cu;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 0x2Fu;
            c.V1 = 0u;
            // V1 starts at 0 and the store comes before the test, so the loop writes at counts 0
            // through 46 and stops when V1 reaches 0x2F. That covers S0+0 to S0+0xB8, and
            // Interrupts.Poll runs once per pass.
            while (true) {
                Interrupts.Poll(c, m);
                ram.WriteU32(c.A0 + 0x0u, 0u);
                c.V1 = (uint)((int)(c.V1) + (int)1);
                c.V0 = ((int)(c.V1) < (int)(c.A1)) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = (uint)((int)(c.A0) + (int)4);
            }
            c.A0 = (uint)((int)(c.A0) + (int)4);
            c.RA = ram.ReadU32(c.SP + 0x14u);
            c.S0 = ram.ReadU32(c.SP + 0x10u);
            c.SP += 0x18u;
        }

        /// <summary>
        /// Uses A0 as an index into a pointer table at 0x8017E0BC, and a null entry does nothing.
        /// Otherwise 384 halfwords are copied from that pointer into slot N of a buffer at
        /// 0x8006EDCC, where N is the word at 0x8017E0D0, and SoTN_main.LoadImage is then called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.SP -= 0x20u;
            c.V1 = 0x80180000u;
            // V1 takes the slot number from 0x8017E0D0, the same word read by the sprite-bank
            // setters and SetWeaponProperties.
            c.V1 = ram.ReadU32(c.V1 - 0x1F30u);
            // Scaling A0 by 4 and adding 0x80180000 - 0x1F44 selects word A0 of the table at
            // 0x8017E0BC; an index of 2 reads 0x8017E0C4.
            c.A0 = (c.A0 << 2);
            ram.WriteU32(c.SP + 0x18u, c.RA);
            c.At = 0x80180000u;
            c.At = (uint)((int)(c.At) + (int)(c.A0));
            c.A1 = ram.ReadU32(c.At - 0x1F44u);
            // Slot times 3 times 256: slot 1 gives 0x300 and slot 2 gives 0x600, so each slot is
            // 768 bytes, exactly the 384 halfwords copied below.
            c.V0 = (c.V1 << 1);
            c.V0 = (uint)((int)(c.V0) + (int)(c.V1));
            c.V0 = (c.V0 << 8);
            c.V1 = 0x80070000u;
            c.V1 = c.V1 - 0x1234u;
            // A null table entry skips both the copy and the LoadImage call; only V1 is updated.
            if (c.A1 == 0u) {
                c.V1 = (uint)((int)(c.V0) + (int)(c.V1));
            } else {
                c.V1 = (uint)((int)(c.V0) + (int)(c.V1));
                c.A0 = 0u;
                // Copies one halfword per pass. A0 counts 1 to 384 after each store and the loop
                // ends once it reaches 384, so the last store is the 384th.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU16(c.A1 + 0x0u);
                    c.A1 = (uint)((int)(c.A1) + (int)2);
                    c.A0 = (uint)((int)(c.A0) + (int)1);
                    ram.WriteU16(c.V1 + 0x0u, (ushort)c.V0);
                    c.V0 = ((int)(c.A0) < 384) ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    c.V1 = (uint)((int)(c.V1) + (int)2);
                }
                c.V1 = (uint)((int)(c.V1) + (int)2);
                // Builds four halfwords at SP+0x10 (0, 0xF1, 0x100 and 3 at offsets 0, 2, 4 and 6)
                // and passes their address in A0 to LoadImage.
                c.V0 = 0x100u;
                ram.WriteU16(c.SP + 0x14u, (ushort)c.V0);
                c.V0 = 3u;
                ram.WriteU16(c.SP + 0x16u, (ushort)c.V0);
                c.V0 = 0xF1u;
                c.A0 = (uint)((int)(c.SP) + (int)16);
                // A1 is the base 0x8006EDCC itself, not the slot address the copy wrote to.
                c.A1 = 0x80070000u;
                c.A1 = c.A1 - 0x1234u;
                ram.WriteU16(c.SP + 0x10u, (ushort)0);
                ram.WriteU16(c.SP + 0x12u, (ushort)c.V0);
                c.RA = 0x8017E1C8u;
                SoTN_main.LoadImage(c, m);
            }
            c.RA = ram.ReadU32(c.SP + 0x18u);
            c.SP += 0x20u;
        }

        /// <summary>
        /// Stores A0 into a table whose address is the word at 0x8003C788. It writes at +64 when
        /// the slot word at 0x8017E0D0 is zero, and at +72 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V1 = 0x80040000u;
            c.V1 = ram.ReadU32(c.V1 - 0x3878u);
            c.V0 = 0x80180000u;
            c.V0 = ram.ReadU32(c.V0 - 0x1F30u);
            if (c.V0 == 0u) {
                c.V1 = (uint)((int)(c.V1) + (int)64);
            } else {
                c.V1 = (uint)((int)(c.V1) + (int)64);
                c.V1 = (uint)((int)(c.V1) + (int)8);
            }
            ram.WriteU32(c.V1 + 0x0u, c.A0);
        }

        /// <summary>
        /// Same as SetSpriteBank1 but at +68 for slot zero and +76 for any other slot, so the two
        /// setters fill neighbouring words.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V1 = 0x80040000u;
            c.V1 = ram.ReadU32(c.V1 - 0x3878u);
            c.V0 = 0x80180000u;
            c.V0 = ram.ReadU32(c.V0 - 0x1F30u);
            if (c.V0 == 0u) {
                c.V1 = (uint)((int)(c.V1) + (int)68);
            } else {
                c.V1 = (uint)((int)(c.V1) + (int)68);
                c.V1 = (uint)((int)(c.V1) + (int)8);
            }
            ram.WriteU32(c.V1 + 0x0u, c.A0);
        }

        /// <summary>
        /// Follows the pointer stored at 0x8006C3B8, writes the low byte of A0 at +0xAC and zeroes
        /// the halfwords at +0x52 and +0x50. The pointer is reloaded from the same address before
        /// the second write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            ram.WriteU8(c.V0 + 0xACu, (byte)c.A0);
            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            ram.WriteU16(c.V0 + 0x52u, (ushort)0);
            ram.WriteU16(c.V0 + 0x50u, (ushort)0);
        }

        /// <summary>
        /// Moves the signed word at +8 of the record at 0x8006C3B8 toward zero by A0 without
        /// crossing it. Below zero it adds A0, at or above zero it subtracts, and a result that
        /// changes sign becomes 0. From -0x3000 with A0 0x2000 it gives -0x1000; from -0x1000 it
        /// would give +0x1000 and so becomes 0, and 0 stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48u);
            c.V0 = ram.ReadU32(c.V1 + 0x8u);
            if ((int)c.V0 < 0) {
                c.V0 = (uint)((int)(c.A0) + (int)(c.V0));
                if ((int)c.V0 <= 0) {
                    ram.WriteU32(c.V1 + 0x8u, c.V0);
                    return;
                }
                // The crossed value is written and then overwritten by 0, so only the zero
                // remains.
                ram.WriteU32(c.V1 + 0x8u, c.V0);
                ram.WriteU32(c.V1 + 0x8u, 0u);
                return;
            }
            // A negative A0 moves the value away from zero instead, and sums wrap as 32-bit ints
            // with no overflow check.
            c.V0 = (uint)((int)(c.V0) - (int)(c.A0));
            if ((int)c.V0 >= 0) {
                ram.WriteU32(c.V1 + 0x8u, c.V0);
                return;
            }
            ram.WriteU32(c.V1 + 0x8u, c.V0);
            ram.WriteU32(c.V1 + 0x8u, 0u);
        }

        /// <summary>
        /// Same step toward zero as DecelerateX, applied to the signed word at +0xC of the same
        /// record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48u);
            c.V0 = ram.ReadU32(c.V1 + 0xCu);
            if ((int)c.V0 < 0) {
                c.V0 = (uint)((int)(c.A0) + (int)(c.V0));
                if ((int)c.V0 <= 0) {
                    ram.WriteU32(c.V1 + 0xCu, c.V0);
                    return;
                }
                ram.WriteU32(c.V1 + 0xCu, c.V0);
                ram.WriteU32(c.V1 + 0xCu, 0u);
                return;
            }
            c.V0 = (uint)((int)(c.V0) - (int)(c.A0));
            if ((int)c.V0 >= 0) {
                ram.WriteU32(c.V1 + 0xCu, c.V0);
                return;
            }
            ram.WriteU32(c.V1 + 0xCu, c.V0);
            ram.WriteU32(c.V1 + 0xCu, 0u);
        }

        /// <summary>
        /// Stores A0 at +8 of the record at 0x8006C3B8, the word DecelerateX works on. It negates
        /// A0 first only when the halfword at +0x14 equals exactly 1, so 0x18000 becomes 0xFFFE8000
        /// in that case and stays as is for any other value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.A1 = 0x80070000u;
            c.A1 = ram.ReadU32(c.A1 - 0x3C48u);
            c.V1 = ram.ReadU16(c.A1 + 0x14u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.A0 = (uint)(0u - c.A0);
            }
            ram.WriteU32(c.A1 + 0x8u, c.A0);
        }

        /// <summary>
        /// Branches on A0. 0 dispatches to 0x8017E0D4 with 0x80073F98, and 1 does the same only
        /// when the halfword at 0x80072F68 is nonzero, then clears it. Any other value does nothing
        /// beyond the frame setup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.SP -= 0x18u;
            ram.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            if (c.S0 != 0u) {
                ram.WriteU32(c.SP + 0x14u, c.RA);
            } else {
                ram.WriteU32(c.SP + 0x14u, c.RA);
                c.A0 = 0x80070000u;
                // 0x80070000 + 16280 is 0x80073F98, the same argument used on the A0 == 1 path.
                c.A0 = (uint)((int)(c.A0) + (int)16280);
                c.RA = 0x8017E32Cu;
                Dispatcher.Call(c, m, 0x8017E0D4u);
            }
            c.V0 = 1u;
            if (c.S0 == c.V0) {
                // S0 is reused as the flag address 0x80072F68 (0x80070000 + 12136), and the clear
                // after the call relies on S0 coming back from Dispatcher.Call unchanged.
                c.S0 = 0x80070000u;
                c.S0 = (uint)((int)(c.S0) + (int)12136);
                c.V0 = ram.ReadU16(c.S0 + 0x0u);
                if (c.V0 != 0u) {
                    c.A0 = 0x80070000u;
                    c.A0 = (uint)((int)(c.A0) + (int)16280);
                    c.RA = 0x8017E360u;
                    Dispatcher.Call(c, m, 0x8017E0D4u);
                    // Because the flag is cleared after the call, a second call with A0 == 1 finds
                    // it zero and does not dispatch again.
                    ram.WriteU16(c.S0, (ushort)0);
                }
            }
            c.RA = ram.ReadU32(c.SP + 0x14u);
            c.S0 = ram.ReadU32(c.SP + 0x10u);
            c.SP += 0x18u;
        }

        /// <summary>
        /// Takes an entity in A0 and a mode in A1. The routine whose address is at 0x8003C7D0 fills
        /// a stack buffer at SP+0x10 from the slot word at 0x8017E0D0 and the signed halfword at
        /// entity+0xAE. Fields are then copied from that buffer into the entity depending on the
        /// mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            // The 0x58-byte frame leaves 0x38 bytes, SP+0x10 to SP+0x47, for the buffer below the
            // saved S0, S1 and RA at +0x48, +0x4C and +0x50.
            c.SP -= 0x58u;
            ram.WriteU32(c.SP + 0x48u, c.S0);
            c.S0 = c.A0;
            c.A0 = 0x80180000u;
            c.A0 = ram.ReadU32(c.A0 - 0x1F30u);
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3830u);
            ram.WriteU32(c.SP + 0x4Cu, c.S1);
            c.S1 = c.A1;
            ram.WriteU32(c.SP + 0x50u, c.RA);
            // Sign-extends, so a stored 0xFFFF is passed as -1, not 65535.
            c.A2 = (uint)((int)(short)ram.ReadU16(c.S0 + 0xAEu));
            c.A1 = (uint)((int)(c.SP) + (int)16);
            c.RA = 0x8017E3ACu;
            Dispatcher.Call(c, m, c.V0);
            // The mode is compared as signed. Negative modes and 3 or more copy nothing, 0 and 1
            // copy seven fields and call a second routine, and 2 copies one field; every mode
            // still reaches the check after this block.
            if ((int)c.S1 < 0) {
                c.V0 = ((int)(c.S1) < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)(c.S1) < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 2u;
                    // Offsets from the buffer start map as follows: +8 to +0x40, +0xC to +0x42,
                    // +0x28 to +0x3C, byte +0x1A to +0x49, +0x26 to +0x58, +0x2A to +0x6A and
                    // +0x30 to +0x32.
                    c.V0 = ram.ReadU16(c.SP + 0x18u);
                    ram.WriteU16(c.S0 + 0x40u, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.SP + 0x1Cu);
                    ram.WriteU16(c.S0 + 0x42u, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.SP + 0x38u);
                    ram.WriteU16(c.S0 + 0x3Cu, (ushort)c.V0);
                    c.V0 = ram.ReadU8(c.SP + 0x2Au);
                    ram.WriteU8(c.S0 + 0x49u, (byte)c.V0);
                    c.V0 = ram.ReadU16(c.SP + 0x36u);
                    ram.WriteU16(c.S0 + 0x58u, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.SP + 0x3Au);
                    ram.WriteU16(c.S0 + 0x6Au, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.SP + 0x40u);
                    ram.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    c.V0 = 0x80040000u;
                    // After the copy, the entity is passed in A0 to the routine whose address is
                    // stored at 0x8003C804.
                    c.V0 = ram.ReadU32(c.V0 - 0x37FCu);
                    c.A0 = c.S0;
                    c.RA = 0x8017E434u;
                    Dispatcher.Call(c, m, c.V0);
                } else {
                    c.V0 = 2u;
                    if (c.S1 == c.V0) {
                        c.V0 = ram.ReadU16(c.SP + 0x18u);
                        ram.WriteU16(c.S0 + 0x40u, (ushort)c.V0);
                    }
                }
            }
            // Runs for every mode: when +0x3C holds 4, +0x40 is forced to 0xFF, overriding
            // anything copied into it above.
            c.V1 = ram.ReadU16(c.S0 + 0x3Cu);
            c.V0 = 4u;
            if (c.V1 != c.V0) {
                c.V0 = 0xFFu;
            } else {
                c.V0 = 0xFFu;
                ram.WriteU16(c.S0 + 0x40u, (ushort)c.V0);
            }
            c.RA = ram.ReadU32(c.SP + 0x50u);
            c.S1 = ram.ReadU32(c.SP + 0x4Cu);
            c.S0 = ram.ReadU32(c.SP + 0x48u);
            c.SP += 0x58u;
        }

        /// <summary>
        /// Fills an entity (A0) from globals and picks a 16-byte record from the table at
        /// 0x8017E06C. The entity is kept only while the byte at 0x80073484 lies in the record's
        /// seven-value window and the later checks pass; otherwise it goes in A0 to 0x8017E0D4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w1_000(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 + 0x33D8u);
            c.SP -= 0x20u;
            ram.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 0x18u, c.RA);
            ram.WriteU32(c.SP + 0x14u, c.S1);
            // Words at 0x800733D8 and 0x800733DC go to +0 and +4, and the halfword at 0x800733EC
            // to +0x14, before any check. Even an entity that is then handed off has these fields
            // set.
            ram.WriteU32(c.S0 + 0x0u, c.V0);
            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 + 0x33DCu);
            ram.WriteU32(c.S0 + 0x4u, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 0x30u);
            c.V1 = 0x80070000u;
            c.V1 = ram.ReadU16(c.V1 + 0x33ECu);
            // (h >> 4) & 0x7F0 equals record index (h >> 8) & 0x7F times 16; for h = 0x0312 it
            // gives 0x30, which is record 3 at 0x8017E09C.
            c.V0 = (c.V0 >> 4);
            c.V0 = (c.V0 & 0x7F0u);
            ram.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
            c.V1 = 0x80180000u;
            c.V1 = c.V1 - 0x1F94u;
            c.S1 = (uint)((int)(c.V0) + (int)(c.V1));
            c.A0 = 0x80070000u;
            c.A0 = ram.ReadU8(c.A0 + 0x3484u);
            c.V1 = ram.ReadU8(c.S1 + 0xCu);
            // The first test is unsigned and the second signed. Since both values are bytes, the
            // window runs from record byte +0xC to 6 above it, e.g. 0x20 to 0x26.
            c.V0 = ((c.A0) < (c.V1)) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = (uint)((int)(c.V1) + (int)7);
            } else {
                c.V0 = (uint)((int)(c.V1) + (int)7);
                c.V0 = ((int)(c.A0) < (int)(c.V0)) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 0x80070000u;
                    // A zero halfword at 0x80072F66 also sends the entity to the hand-off path.
                    c.V0 = ram.ReadU16(c.V0 + 0x2F66u);
                    if (c.V0 != 0u) {
                        c.V0 = ram.ReadU16(c.S0 + 0x2Cu);
                        // A zero counter at +0x2C marks the first entry. The setup below runs,
                        // then the counter becomes nonzero, so later calls skip it.
                        if (c.V0 == 0u) {
                            c.A0 = 0x80180000u;
                            c.A0 = c.A0 - 0x2FC0u;
                            c.RA = 0x8017E524u;
                            Dispatcher.Call(c, m, 0x8017E1D8u);
                            c.V1 = 0x80180000u;
                            c.V1 = ram.ReadU32(c.V1 - 0x1F30u);
                            // Only the low 16 bits are stored, so +0x54 gets 0x8010.
                            c.V0 = 0xFFFF8010u;
                            ram.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                            c.V0 = 0x110u;
                            ram.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                            c.V0 = 0x64u;
                            // With a nonzero slot word the three fields are bumped: +0x54 to
                            // 0x8012, +0x5A to 102 and +0x16 to 0x128.
                            if (c.V1 == 0u) {
                                ram.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
                            } else {
                                ram.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
                                c.V0 = ram.ReadU16(c.S0 + 0x54u);
                                c.V1 = ram.ReadU16(c.S0 + 0x5Au);
                                c.V0 = (uint)((int)(c.V0) + (int)2);
                                ram.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                                c.V0 = ram.ReadU16(c.S0 + 0x16u);
                                c.V1 = (uint)((int)(c.V1) + (int)2);
                                ram.WriteU16(c.S0 + 0x5Au, (ushort)c.V1);
                                c.V0 = (uint)((int)(c.V0) + (int)24);
                                ram.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                            }
                            c.A0 = c.S0;
                            c.A1 = 0u;
                            // +0x16 then grows by the record halfword at +8. That value stays in
                            // A2 as the third argument of the 0x8017E378 call, with the entity in
                            // A0 and 0 in A1.
                            c.V1 = ram.ReadU16(c.S0 + 0x16u);
                            c.A2 = ram.ReadU16(c.S1 + 0x8u);
                            // 393216 is 0x60000, stored as a full word at +0x34.
                            c.V0 = 393216u;
                            ram.WriteU32(c.S0 + 0x34u, c.V0);
                            c.V1 = (uint)((int)(c.V1) + (int)(c.A2));
                            ram.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
                            c.V0 = 0x80070000u;
                            c.V0 = ram.ReadU16(c.V0 + 0x33FCu);
                            c.V1 = 48u;
                            ram.WriteU8(c.S0 + 0x18u, (byte)c.V1);
                            c.V0 = (uint)((int)(c.V0) + (int)-2);
                            ram.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                            c.RA = 0x8017E5A8u;
                            Dispatcher.Call(c, m, 0x8017E378u);
                            c.V0 = ram.ReadU16(c.S0 + 0x2Cu);
                            c.V0 = (uint)((int)(c.V0) + (int)1);
                            ram.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                        }
                        c.V0 = 0x80070000u;
                        c.V0 = ram.ReadU8(c.V0 + 0x3484u);
                        c.V1 = ram.ReadU8(c.S1 + 0xCu);
                        // +0xAC gets the offset into the window, 0 to 6; with a counter of 0x23
                        // and record byte 0x20 it is 3.
                        c.V0 = (uint)((int)(c.V0) - (int)(c.V1));
                        ram.WriteU8(c.S0 + 0xACu, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        // Compared as signed against 1. When it matches and the halfword at
                        // 0x80073428 equals record byte +0xD, the routine addressed at 0x8003C7DC
                        // gets record halfword +0xA.
                        c.V1 = (uint)((int)(short)ram.ReadU16(c.V1 + 0x342Au));
                        c.V0 = 1u;
                        if (c.V1 == c.V0) {
                            c.V1 = 0x80070000u;
                            c.V1 = ram.ReadU16(c.V1 + 0x3428u);
                            c.V0 = ram.ReadU8(c.S1 + 0xDu);
                            if (c.V1 == c.V0) {
                                c.A0 = ram.ReadU16(c.S1 + 0xAu);
                                c.V0 = 0x80040000u;
                                c.V0 = ram.ReadU32(c.V0 - 0x3824u);
                                c.RA = 0x8017E614u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        // The routine addressed at 0x8003C814 gets record words +4 and +0. A
                        // non-negative V0 keeps the entity and copies three more globals into it;
                        // a negative one falls through to the hand-off.
                        c.A0 = ram.ReadU32(c.S1 + 0x4u);
                        c.A1 = ram.ReadU32(c.S1 + 0x0u);
                        c.V0 = 0x80040000u;
                        c.V0 = ram.ReadU32(c.V0 - 0x37ECu);
                        c.RA = 0x8017E630u;
                        Dispatcher.Call(c, m, c.V0);
                        if ((int)c.V0 >= 0) {
                            c.V0 = 0x80070000u;
                            c.V0 = ram.ReadU8(c.V0 + 0x33F1u);
                            ram.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                            c.V0 = 0x80070000u;
                            c.V0 = ram.ReadU16(c.V0 + 0x33F4u);
                            ram.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
                            c.V0 = 0x80070000u;
                            c.V0 = ram.ReadU16(c.V0 + 0x33FAu);
                            ram.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
                            c.RA = ram.ReadU32(c.SP + 0x18u);
                            c.S1 = ram.ReadU32(c.SP + 0x14u);
                            c.S0 = ram.ReadU32(c.SP + 0x10u);
                            c.SP += 0x20u;
                            return;
                        }
                    }
                }
            }
            // Shared exit for every failed check: the entity goes in A0 to 0x8017E0D4, then the
            // frame is torn down.
            c.A0 = c.S0;
            c.RA = 0x8017E640u;
            Dispatcher.Call(c, m, 0x8017E0D4u);
            c.RA = ram.ReadU32(c.SP + 0x18u);
            c.S1 = ram.ReadU32(c.SP + 0x14u);
            c.S0 = ram.ReadU32(c.SP + 0x10u);
            c.SP += 0x20u;
        }

        /// <summary>
        /// This and the four methods after it have empty bodies, so calling them changes no
        /// register or memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w1_000(CpuContext c, IMemory m) {
        }

        /// <summary>
        /// Only sets V0 to 0, the value a caller reads as the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w1_000(CpuContext c, IMemory m) {
            c.V0 = 0u;
        }

        /// <summary>
        /// Empty body, so no register or memory changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w1_000(CpuContext c, IMemory m) {
        }

        /// <summary>
        /// This and the remaining methods are empty and return at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w1_000(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w1_000(CpuContext c, IMemory m) {
        }
    }
}
