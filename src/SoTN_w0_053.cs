/*
 * Weapon-entity routines that work through CpuContext registers and PSMemory: arguments arrive in
 * A0 and A1, results leave in V0, and routines that call others first lower SP and save the S
 * registers and RA they use, then reload them before returning. Entities are reached by pointer,
 * with fields at fixed byte offsets. Several routines copy fields from a record at 0x80070000 +
 * 13272 into the same offsets of the entity (0, 4, 20, 25, 28, 34 and 36). A word at 0x80180000 −
 * 19864, called the selector word below, is read by many routines; when it is nonzero it shifts
 * palette slots, sprite-bank fields, some byte values and the A1 values passed to the function
 * pointer at 0x80040000 − 14348. The per-step routines keep a stage counter in halfword +44, run
 * setup when it is 0, and on their ending paths pass the entity to the routine at 0x8017B280 via
 * Dispatcher.Call, which runs code by address.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static class SoTN_w0_053 {
        /// <summary>
        /// Takes an entity pointer in A0. If bit 0x800000 of the word at +52 is set, it first
        /// passes the word at +100 to the function pointer stored at 0x80040000 − 14412. That call
        /// has to come before the clearing loop, because the loop zeroes +100 along with the rest.
        /// The loop then writes zero to 47 consecutive words, which is 188 bytes from the entity
        /// start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DestroyEntity_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        // Opens a 24-byte frame. S0 and RA go in its slots at +16 and +20, because S0 is reused
        // for the entity pointer and the dispatched call replaces RA.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != (uint)(0)) {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.A0 = mem.ReadU32(c.S0 + 100);
            // RA holds the address where execution resumes, as a call instruction would leave it;
            // every Dispatcher.Call and direct call below sets it the same way.
            c.RA = 0x8017B2B8;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        // 0x2F = 47. The loop stores while V1 runs from 0 to 46 and stops when V1 reaches 47, so
        // exactly 47 words are cleared, one per pass.
        c.A1 = 0x0000002F;
        c.V1 = 0x00000000;
        while (true) {
            // Interrupts.Poll is called once per stored word, before the store.
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0x00000000);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 4;
        }
        c.A0 = c.A0 + 4;
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

        /// <summary>
        /// Copies a 384-halfword palette block into one of two slots and then hands a four-halfword
        /// descriptor to LoadImage. The source pointer comes from a table indexed by A0, and the
        /// slot is picked by the selector word. When the table entry is null, nothing is copied or
        /// uploaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void LoadWeaponPalette_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = 0x80180000;
        // The selector word picks the destination slot below.
        c.V1 = mem.ReadU32(c.V1 - 19864);
        // A0 is scaled by 4 to index a table of 32-bit pointers at 0x80180000 − 19868. For
        // example, index 3 reads the word at 0x80180000 − 19856.
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At - 19868);
        // (V1·2 + V1) << 8 = V1·768 bytes. Selector 0 writes at the base 0x80070000 − 4660.
        // Selector 1 writes 768 bytes further on, one full slot of 384 halfwords past it.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 0x80070000 - 4660;
        // A null source pointer skips both the copy and the LoadImage call; only the frame is
        // popped.
        if (c.A1 == (uint)(0)) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0x00000000;
            // Copies 0x180 = 384 halfwords (768 bytes), advancing source and destination by 2 each
            // pass, with one Interrupts.Poll call per halfword.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < (int)0x180 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // Builds the halfwords 0, 0xF1, 0x100 and 3 at SP+16..22 and passes their address in
            // A0. A1 gets the slot base rather than the selector-shifted destination. Because
            // 0x100 × 3 = 768 halfwords, the block covers both 384-halfword slots.
            c.V0 = 0x100;
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 0x3;
            mem.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 0xF1;
            c.A0 = c.SP + 16;
            c.A1 = 0x80070000 - 4660;
            mem.WriteU16(c.SP + 16, (ushort)(0));
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 0x8017B374;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

        /// <summary>
        /// Stores A0 into the block whose address is held at 0x80040000 − 14456. It uses offset 64
        /// when the selector word is zero and offset 72 when it is nonzero. This is a leaf routine:
        /// it builds no frame and makes no calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpriteBank1_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 - 19864);
        if (c.V0 == (uint)(0)) {
            c.V1 = c.V1 + 64;
        } else {
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
    }

        /// <summary>
        /// Same as SetSpriteBank1_w0_053 but for the next field: A0 goes to offset 68, or to offset
        /// 76 when the selector word is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpriteBank2_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 - 19864);
        if (c.V0 == (uint)(0)) {
            c.V1 = c.V1 + 68;
        } else {
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
    }

        /// <summary>
        /// Writes the low byte of A0 to offset 172 of the entity whose pointer is stored at
        /// 0x80070000 − 15432, and zeroes the halfwords at +80 and +82 of that same entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetWeaponAnimation_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU8(c.V0 + 172, (byte)(c.A0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU16(c.V0 + 82, (ushort)(0));
        mem.WriteU16(c.V0 + 80, (ushort)(0));
    }

        /// <summary>
        /// Moves the signed 32-bit value at +8 of the entity pointed to by 0x80070000 − 15432
        /// toward zero by A0, without letting it cross zero. Example: −0x18000 with A0 = 0x8000
        /// becomes −0x10000. For 0x4000 with A0 = 0x8000 the difference would be −0x4000, so 0 is
        /// stored instead. A value of zero takes the nonnegative branch and ends at 0 for any
        /// positive A0. With a negative A0, the value moves away from zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DecelerateX_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = mem.ReadU32(c.V1 + 8);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            // The sum changed sign, so the field is written with the sum and then with 0; 0 is
            // what remains.
            mem.WriteU32(c.V1 + 8, c.V0);
            mem.WriteU32(c.V1 + 8, (uint)(0));
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            mem.WriteU32(c.V1 + 8, c.V0);
            return;
        }
        mem.WriteU32(c.V1 + 8, c.V0);
        mem.WriteU32(c.V1 + 8, (uint)(0));
    }

        /// <summary>
        /// Same rule as DecelerateX_w0_053, applied to the signed word at +12 of the same entity.
        /// For example, 0x10000 with A0 = 0x4000 becomes 0xC000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DecelerateY_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = mem.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 12, c.V0);
            mem.WriteU32(c.V1 + 12, (uint)(0));
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            mem.WriteU32(c.V1 + 12, c.V0);
            return;
        }
        mem.WriteU32(c.V1 + 12, c.V0);
        mem.WriteU32(c.V1 + 12, (uint)(0));
    }

        /// <summary>
        /// Stores A0 into the word at +8 of the entity at 0x80070000 − 15432, negated when the
        /// halfword at +20 equals 1. Example: A0 = 0x20000 with +20 = 1 stores 0xFFFE0000
        /// (−0x20000); any other +20 value stores A0 unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpeedX_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32(c.A1 - 15432);
        c.V1 = mem.ReadU16(c.A1 + 20);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.A0 = 0 - c.A0;
        }
        mem.WriteU32(c.A1 + 8, c.A0);
    }

        /// <summary>
        /// Takes a mode in A0. Mode 0 passes 0x80070000 + 16280 to the routine at 0x8017B280. Mode
        /// 1 makes the same call only when the halfword at 0x80070000 + 12136 is nonzero. Any other
        /// mode just builds and pops the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DestroyEntityWeapon_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        if (c.S0 != (uint)(0)) {
            // Both branches save RA; they differ only in whether the mode-0 call is made.
            mem.WriteU32(c.SP + 20, c.RA);
        } else {
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 16280;
            c.RA = 0x8017B4D8;
            Dispatcher.Call(c, m, 0x8017B280);
        }
        c.V0 = 1;
        if (c.S0 == c.V0) {
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 12136;
            c.V0 = mem.ReadU16(c.S0);
            if (c.V0 != (uint)(0)) {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 16280;
                c.RA = 0x8017B50C;
                Dispatcher.Call(c, m, 0x8017B280);
                // The flag halfword is cleared after the call, so a second mode-1 call does
                // nothing until the flag is set again.
                mem.WriteU16(c.S0, (ushort)(0));
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

        /// <summary>
        /// Takes an entity in A0 and a mode in A1. It asks the function pointer at 0x80040000 −
        /// 14384 to fill a buffer at SP+16, passing the selector word in A0, the buffer address in
        /// A1 and the sign-extended halfword at entity +174 in A2. It then copies buffer fields
        /// into the entity according to the mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetWeaponProperties_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        // The 88-byte frame keeps the buffer between SP+16 and the saved S0 at SP+72, which is 56
        // bytes. The fields read below lie within buffer offsets 8 to 49.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x80180000;
        c.A0 = mem.ReadU32(c.A0 - 19864);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14384);
        mem.WriteU32(c.SP + 76, c.S1);
        // S1 keeps the mode across the call, since the call receives the buffer address in A1.
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 80, c.RA);
        c.A2 = (uint)(short)(mem.ReadU16(c.S0 + 174));
        c.A1 = c.SP + 16;
        c.RA = 0x8017B558;
        Dispatcher.Call(c, m, c.V0);
        // Negative modes copy nothing and go straight to the +60 check.
        if ((int)c.S1 < 0) {
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            // Modes 0 and 1 copy seven fields, as buffer offset → entity offset: 8→64, 12→66,
            // 40→60, byte 26→73, 38→88, 42→106 and 48→50. They then pass the entity in A0 to the
            // function pointer at 0x80040000 − 14332.
            if (c.V0 != (uint)(0)) {
                c.V0 = 0x2;
                c.V0 = mem.ReadU16(c.SP + 24);
                mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 28);
                mem.WriteU16(c.S0 + 66, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 56);
                mem.WriteU16(c.S0 + 60, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.SP + 42);
                mem.WriteU8(c.S0 + 73, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 54);
                mem.WriteU16(c.S0 + 88, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 58);
                mem.WriteU16(c.S0 + 106, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 64);
                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14332);
                c.A0 = c.S0;
                c.RA = 0x8017B5E0;
                Dispatcher.Call(c, m, c.V0);
            } else {
                c.V0 = 0x2;
                // Mode 2 copies only buffer +8 into +64. Modes 3 and above copy nothing.
                if (c.S1 == c.V0) {
                    c.V0 = mem.ReadU16(c.SP + 24);
                    mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
                }
            }
        }
        // This check runs for every mode: when +60 equals 4, +64 is forced to 0xFF. In modes 0 and
        // 1 the +60 tested here is the value just copied from the buffer, so this override has to
        // stay after the copy.
        c.V1 = mem.ReadU16(c.S0 + 60);
        c.V0 = 0x4;
        if (c.V1 != c.V0) {
            c.V0 = 0xFF;
        } else {
            c.V0 = 0xFF;
            mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
        }
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }

        /// <summary>
        /// Per-step routine for the entity in A0. It mirrors fields from the record at 0x80070000 +
        /// 13272 and picks a 16-byte descriptor from bits 8–14 of halfword +48. The entity stays
        /// alive only while two conditions hold: the record's byte at +172 lies in a 7-value window
        /// starting at the descriptor's byte +12, and the halfword at 0x80070000 + 12134 is
        /// nonzero. Setup runs when +44 is 0. Each live step then calls the function pointer at
        /// 0x80040000 − 14316. A failed check or a negative result from that call passes the entity
        /// to the routine at 0x8017B280.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWeaponAttack_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        // The words at 0x80070000 + 13272 and + 13276 go to entity +0 and +4. Later copies follow
        // the same offsets (13292 → +20, 13297 → +25, 13300 → +28, 13306 → +34), so the entity's
        // fields line up with that record's.
        c.V0 = mem.ReadU32(c.V0 + 13272);
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.S0, c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 13276);
        mem.WriteU32(c.S0 + 4, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 13292);
        // Clearing bit 15 and shifting right by 8 keeps bits 8–14. For example, 0x8312 gives
        // 0x0312 and then S2 = 3.
        c.V0 = c.V0 & 0x7FFF;
        c.S2 = (uint)((int)c.V0 >> 8);
        mem.WriteU16(c.S0 + 20, (ushort)(c.V1));
        // Descriptors are 16 bytes apart from 0x80180000 − 20660, so S2 = 3 selects the one at
        // +48. Fields read here are words +0 and +4, halfwords +8 and +10, and bytes +12 and +13.
        c.V1 = c.S2 << 4;
        c.V0 = 0x80180000 - 20660;
        c.S1 = c.V1 + c.V0;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU8(c.A0 + 13444);
        c.V1 = mem.ReadU8(c.S1 + 12);
        // This is an unsigned test: a frame byte below the descriptor's start byte skips all the
        // work and destroys the entity.
        c.V0 = (uint)(c.A0 < c.V1 ? 1 : 0);
        if (c.V0 != (uint)(0)) {
            c.V0 = c.V1 + 7;
        } else {
            c.V0 = c.V1 + 7;
            // The upper bound is start + 7, exclusive. With start 10, bytes 10 to 16 pass and 17
            // destroys the entity.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != (uint)(0)) {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 12134);
                // A zero halfword at 0x80070000 + 12134 also sends the entity to destruction.
                if (c.V0 != (uint)(0)) {
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    // Setup runs only while +44 is 0. The shared tail at l12 raises +44, so later
                    // steps skip this block.
                    if (c.V0 == (uint)(0)) {
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 - 24512;
                        c.RA = 0x8017B6D8;
                        // SetSpriteBank1_w0_053 stores 0x80180000 − 24512 at offset 64 or 72 of
                        // its block, depending on the selector word.
                        SetSpriteBank1_w0_053(c, m);
                        c.V1 = 0x80180000;
                        c.V1 = mem.ReadU32(c.V1 - 19864);
                        c.V0 = 0xFFFF8010;
                        // Only the low 16 bits of 0xFFFF8010 are stored, so +84 gets 0x8010.
                        mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
                        c.V0 = 0x110;
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        c.V0 = 0x64;
                        // With a nonzero selector, +84 becomes 0x8012, +90 becomes 0x66 and +22
                        // becomes 0x128. With selector 0 they stay 0x8010, 0x64 and 0x110.
                        if (c.V1 == (uint)(0)) {
                            mem.WriteU16(c.S0 + 90, (ushort)(c.V0));
                        } else {
                            mem.WriteU16(c.S0 + 90, (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.S0 + 84);
                            c.V1 = mem.ReadU16(c.S0 + 90);
                            c.V0 = c.V0 + 2;
                            mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.S0 + 22);
                            c.V1 = c.V1 + 2;
                            mem.WriteU16(c.S0 + 90, (ushort)(c.V1));
                            c.V0 = c.V0 + 24;
                            mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        }
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.A0 = mem.ReadU16(c.S1 + 8);
                        c.V0 = 0x60000;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        // The descriptor's halfword +8 is then added to +22. For example, with
                        // selector 0 and +8 = 0x20, the result is 0x110 + 0x20 = 0x130.
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 13308);
                        c.V1 = 0x30;
                        mem.WriteU8(c.S0 + 24, (byte)(c.V1));
                        // +36 is the record's halfword at the same offset minus 2. +52 becomes
                        // 0x60000 and byte +24 starts at 0x30.
                        c.V0 = c.V0 - 2;
                        mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
                        // Only S2 values 0–4 index the jump table at 0x80180000 − 19860. Larger
                        // values skip the cases and go straight to l11.
                        c.V0 = (uint)(c.S2 < 0x5 ? 1 : 0);
                        if (c.V0 == (uint)(0)) {
                            c.V0 = c.S2 << 2;
                        } else {
                            c.V0 = c.S2 << 2;
                            c.At = 0x80180000;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU32(c.At - 19860);
                            // The table entries map to the four labels below. Cases l4, l6 and l9
                            // call the function pointer at 0x80040000 − 14348 with A2 = 0 and A1 =
                            // ((selector + 1) << 12) plus a case constant; l11 makes no such call.
                            switch (c.V0) {
                                case 0x8017B774: goto l4;
                                case 0x8017B7AC: goto l6;
                                case 0x8017B7EC: goto l9;
                                case 0x8017B81C: goto l11;
                                default: Dispatcher.Call(c, m, c.V0); return;
                            }
                        // In case l4, byte +24 becomes 0x70 and the constant is 0x38. That gives
                        // A1 = 0x1038 for selector 0 and 0x2038 for selector 1.
                        l4:
                            c.A0 = c.S0;
                            c.V0 = 0x70;
                            c.A2 = 0x00000000;
                            mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                            c.A1 = 0x80180000;
                            c.A1 = mem.ReadU32(c.A1 - 19864);
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 14348);
                            c.A1 = c.A1 + 1;
                            c.A1 = c.A1 << 12;
                            c.A1 = c.A1 | 0x38;
                            c.RA = 0x8017B7A4;
                            Dispatcher.Call(c, m, c.V0);
                            c.A0 = c.S0;
                            goto l12;
                        // In case l6, byte +24 becomes 0x70 and the constant is 0xA0038, so A1 =
                        // 0xA1038 for selector 0.
                        l6:
                            c.V1 = 0xA0000;
                            c.V1 = c.V1 | 0x38;
                            c.A0 = c.S0;
                            c.V0 = 0x70;
                            c.A2 = 0x00000000;
                            mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                            c.A1 = 0x80180000;
                            c.A1 = mem.ReadU32(c.A1 - 19864);
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 14348);
                            c.A1 = c.A1 + 1;
                            c.A1 = c.A1 << 12;
                            c.A1 = c.A1 + c.V1;
                            c.RA = 0x8017B7E4;
                            Dispatcher.Call(c, m, c.V0);
                            c.A0 = c.S0;
                            goto l12;
                        // Case l9 leaves +24 at 0x30 and uses 0x140038, so A1 = 0x141038 for
                        // selector 0. It then falls through into l11.
                        l9:
                            c.V0 = 0x140000;
                            c.V0 = c.V0 | 0x38;
                            c.A0 = c.S0;
                            c.A2 = 0x00000000;
                            c.A1 = 0x80180000;
                            c.A1 = mem.ReadU32(c.A1 - 19864);
                            c.V1 = 0x80040000;
                            c.V1 = mem.ReadU32(c.V1 - 14348);
                            c.A1 = c.A1 + 1;
                            c.A1 = c.A1 << 12;
                            c.A1 = c.A1 + c.V0;
                            c.RA = 0x8017B81C;
                            Dispatcher.Call(c, m, c.V1);
                        }
                    l11:
                        c.A0 = c.S0;
                    // Every setup path ends here. The routine at 0x8017B524 receives the entity
                    // with A1 = 0, and then +44 is increased so setup does not run again.
                    l12:
                        c.A1 = 0x00000000;
                        c.RA = 0x8017B828;
                        Dispatcher.Call(c, m, 0x8017B524);
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    }
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU8(c.V0 + 13444);
                    c.V1 = mem.ReadU8(c.S1 + 12);
                    // Stores at +172 the frame byte's offset within the window, which the checks
                    // above keep between 0 and 6.
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU8(c.S0 + 172, (byte)(c.V0));
                    c.V1 = 0x80070000;
                    // When the record's signed halfword at +82 is 1 and its halfword at +80 equals
                    // the descriptor's byte +13, the descriptor's halfword +10 is passed to the
                    // function pointer at 0x80040000 − 14372.
                    c.V1 = (uint)(short)(mem.ReadU16(c.V1 + 13354));
                    c.V0 = 0x1;
                    if (c.V1 == c.V0) {
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU16(c.V1 + 13352);
                        c.V0 = mem.ReadU8(c.S1 + 13);
                        if (c.V1 == c.V0) {
                            c.A0 = mem.ReadU16(c.S1 + 10);
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 14372);
                            c.RA = 0x8017B894;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // The descriptor's word +4 goes in A0 and word +0 in A1. A result of zero or
                    // more keeps the entity and copies three more fields; a negative result
                    // destroys it.
                    c.A0 = mem.ReadU32(c.S1 + 4);
                    c.A1 = mem.ReadU32(c.S1);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14316);
                    c.RA = 0x8017B8B0;
                    Dispatcher.Call(c, m, c.V0);
                    if ((int)c.V0 >= 0) goto l21;
                }
            }
        }
        // This destruction path is shared by every failed check: the entity goes to the routine at
        // 0x8017B280 and the l21 copies are skipped.
        c.A0 = c.S0;
        c.RA = 0x8017B8C0;
        Dispatcher.Call(c, m, 0x8017B280);
        goto l22;
    // Copies the record's byte +25 and halfwords +28 and +34 to the same entity offsets.
    l21:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU8(c.V0 + 13297);
        mem.WriteU8(c.S0 + 25, (byte)(c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13300);
        mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13306);
        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
    l22:
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

        /// <summary>
        /// Per-step routine that places four points of a 52-byte record around the entity's
        /// position. The low 7 bits of byte +49 give an index S4, which picks a 14-byte descriptor
        /// and decides which extra calls run. Halfword +44 = 0 triggers setup, and halfword +126
        /// counts steps. Once +126 reaches 9, the entity goes to the routine at 0x8017B280.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170004_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        // The 56-byte frame holds S0–S7 and RA at SP+16..48. func_8017C5D4_w0_053 reloads the same
        // slots, so the two layouts have to stay in step.
        c.SP = c.SP - 56;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 48, c.RA);
        mem.WriteU32(c.SP + 44, c.S7);
        mem.WriteU32(c.SP + 40, c.S6);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU8(c.S1 + 49);
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 19864);
        // A zero selector word gives S2 = 0 and S5 = 0. A nonzero one gives S2 = 0x80, used for
        // record bytes +13/+25/+37/+49, and S5 = 0x18, added to the table value stored at record
        // +14.
        if (c.V1 == (uint)(0)) {
            c.S4 = c.V0 & 0x7F;
            c.S5 = 0x0;
            c.S2 = 0x0;
        } else {
            c.S4 = c.V0 & 0x7F;
            c.S2 = 0x80;
            c.S5 = 0x18;
        }
        // (S4·8 − S4)·2 = 14·S4, so descriptors are 14 bytes apart from 0x80180000 − 20540; S4 =
        // 10 gives base + 140. Fields used are halfwords +0, +2, +4, +6 and +8 and bytes +10, +11
        // and +12.
        c.V0 = c.S4 << 3;
        c.V0 = c.V0 - c.S4;
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000 - 20540;
        c.A0 = mem.ReadU16(c.S1 + 44);
        if (c.A0 != (uint)(0)) {
            c.S3 = c.V0 + c.V1;
        } else {
            c.S3 = c.V0 + c.V1;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13292);
            // In setup, +20 copies the record's halfword at the same offset. A nonzero value
            // mirrors the horizontal offsets here and in the corner pass.
            mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S1 + 20);
            c.V0 = 0x14;
            // +130 becomes 20, or −20 (0xFFEC) when +20 is nonzero. +128 becomes −5, or 11 when
            // bit 0x20 of the word at 0x80070000 + 12076 is set.
            if (c.V1 == (uint)(0)) {
                mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
            } else {
                mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
                c.V0 = 0xFFFFFFEC;
                mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
            }
            c.V0 = 0xFFFFFFFB;
            mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & 0x20;
            if (c.V0 == (uint)(0)) {
                c.A0 = 0x4;
            } else {
                c.A0 = 0x4;
                c.V0 = 0xB;
                mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S1 + 2);
            c.A1 = mem.ReadU16(c.S1 + 130);
            c.V1 = mem.ReadU16(c.S1 + 6);
            c.A2 = mem.ReadU16(c.S1 + 128);
            // Halfwords +2 and +6 are shifted by those offsets. For example, +2 = 100 with +130 =
            // −20 becomes 80.
            c.V0 = c.V0 + c.A1;
            c.V1 = c.V1 + c.A2;
            mem.WriteU16(c.S1 + 2, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 6, (ushort)(c.V1));
            c.V0 = 0x80040000;
            // The function pointer at 0x80040000 − 14408 is called with A0 = 4 and A1 = 1. Its
            // result is sign-extended from 16 bits and kept at +100 as a record index.
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 0x1;
            c.RA = 0x8017BA14;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // A result of −1 stores −1 at +100 and destroys the entity without any further setup.
            if (c.V1 == c.V0) {
                mem.WriteU32(c.S1 + 100, c.V1);
                goto l6;
            }
            mem.WriteU32(c.S1 + 100, c.V1);
            // ((v·2 + v)·4 + v)·4 = 52·v, so records are 52 bytes apart from 0x80080000 + 28652;
            // index 2 selects base + 104.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000 + 28652;
            c.A0 = (uint)(short)(mem.ReadU16(c.S3));
            // Descriptor halfword +0 sets the order of 0x80 and 0xC0 between bytes +12/+36 and
            // +24/+48; a nonzero value swaps them.
            if (c.A0 == (uint)(0)) {
                c.S0 = c.V0 + c.V1;
                c.V0 = 0x80;
                mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                c.V0 = 0xC0;
            } else {
                c.S0 = c.V0 + c.V1;
                c.V0 = 0xC0;
                mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                c.V0 = 0x80;
            }
            mem.WriteU8(c.S0 + 48, (byte)(c.V0));
            mem.WriteU8(c.S0 + 24, (byte)(c.V0));
            c.V0 = (uint)(short)(mem.ReadU16(c.S3 + 2));
            // Descriptor halfword +2 does the same for S2 and S2 | 0x40 in bytes +13/+25 versus
            // +37/+49. With selector 0 these values are 0 and 0x40; with a nonzero selector they
            // are 0x80 and 0xC0.
            if (c.V0 == (uint)(0)) {
                c.V0 = c.S2 | 0x40;
                mem.WriteU8(c.S0 + 25, (byte)(c.S2));
                mem.WriteU8(c.S0 + 13, (byte)(c.S2));
                mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                mem.WriteU8(c.S0 + 37, (byte)(c.V0));
            } else {
                c.V0 = c.S2 | 0x40;
                mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                mem.WriteU8(c.S0 + 13, (byte)(c.V0));
                mem.WriteU8(c.S0 + 49, (byte)(c.S2));
                mem.WriteU8(c.S0 + 37, (byte)(c.S2));
            }
            // Descriptor bytes +10, +11 and +12 are each copied into four places 12 bytes apart:
            // +4/+16/+28/+40, +5/+17/+29/+41 and +6/+18/+30/+42.
            c.V0 = mem.ReadU8(c.S3 + 10);
            mem.WriteU8(c.S0 + 40, (byte)(c.V0));
            mem.WriteU8(c.S0 + 28, (byte)(c.V0));
            mem.WriteU8(c.S0 + 16, (byte)(c.V0));
            mem.WriteU8(c.S0 + 4, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S3 + 11);
            mem.WriteU8(c.S0 + 41, (byte)(c.V0));
            mem.WriteU8(c.S0 + 29, (byte)(c.V0));
            mem.WriteU8(c.S0 + 17, (byte)(c.V0));
            mem.WriteU8(c.S0 + 5, (byte)(c.V0));
            c.V1 = mem.ReadU8(c.S3 + 12);
            c.V0 = 0x19;
            mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
            mem.WriteU8(c.S0 + 42, (byte)(c.V1));
            mem.WriteU8(c.S0 + 30, (byte)(c.V1));
            mem.WriteU8(c.S0 + 18, (byte)(c.V1));
            mem.WriteU8(c.S0 + 6, (byte)(c.V1));
            // +26 = 0x19 and +50 = 0x137. +38 is the record's halfword at 0x80070000 + 13308 plus
            // 2, and entity +52 becomes 0x08820000.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V1 = 0x137;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
            c.V1 = c.S4 & 0xFFFF;
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
            c.V0 = 0x08820000;
            // Indices 0, 10, 20 and 30, plus 40–49 (tested as unsigned S4 − 40 < 10), take the
            // extra setup below. Every other index jumps to l3.
            if (c.V1 == (uint)(0)) {
                mem.WriteU32(c.S1 + 52, c.V0);
            } else {
                mem.WriteU32(c.S1 + 52, c.V0);
                c.V0 = 0xA;
                if (c.V1 == c.V0) {
                    c.V0 = 0x14;
                } else {
                    c.V0 = 0x14;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x1E;
                    } else {
                        c.V0 = 0x1E;
                        if (c.V1 == c.V0) {
                            c.V0 = c.S4 - 40;
                        } else {
                            c.V0 = c.S4 - 40;
                            c.V0 = (uint)(c.V0 < 0xA ? 1 : 0);
                            if (c.V0 == (uint)(0)) {
                                c.V0 = c.S4 & 3;
                                goto l3;
                            }
                            c.V0 = c.S4 & 3;
                        }
                    }
                }
            }
            // Extra setup: +174 is copied from the entity whose pointer sits at +140, and the
            // routine at 0x8017B524 gets this entity with A1 = 0. Then +70 = 0x1E, +71 = 0x20, and
            // +58 comes from the pointed-to entity's +58, with the pointer read again after the
            // call.
            c.V0 = mem.ReadU32(c.S1 + 140);
            c.A0 = c.S1;
            c.V0 = mem.ReadU16(c.V0 + 174);
            c.A1 = 0x00000000;
            mem.WriteU16(c.S1 + 174, (ushort)(c.V0));
            c.RA = 0x8017BB68;
            Dispatcher.Call(c, m, 0x8017B524);
            c.V0 = mem.ReadU32(c.S1 + 140);
            c.V1 = mem.ReadU16(c.V0 + 58);
            c.V0 = 0x1E;
            mem.WriteU8(c.S1 + 70, (byte)(c.V0));
            c.V0 = 0x20;
            mem.WriteU8(c.S1 + 71, (byte)(c.V0));
            mem.WriteU16(c.S1 + 58, (ushort)(c.V1));
            c.V0 = c.S4 & 0x3;
        l3:
            if (c.V0 == (uint)(0)) {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 0x60C;
                c.RA = 0x8017BBA8;
                Dispatcher.Call(c, m, c.V0);
            }
            // Setup ends by loading angle +30 from descriptor +8 and radius +124 from descriptor
            // +6. It also zeroes the step counter +126 and raises +44, so setup runs once.
            c.V0 = mem.ReadU16(c.S3 + 8);
            mem.WriteU16(c.S1 + 30, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = mem.ReadU16(c.S3 + 6);
            mem.WriteU16(c.S1 + 126, (ushort)(0));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 124, (ushort)(c.V1));
        }
        // On every step, indices 0, 10, 20, 30 and 40 call the function pointer at 0x80040000 −
        // 14348 with A2 = 0 and A1 = ((selector + 1) << 12) + ((+126 + S4 + 1) << 16) + 0x38. For
        // example, S4 = 10, +126 = 0 and selector 0 give 0x1000 + 0xB0000 + 0x38 = 0xB1038. Other
        // indices skip to l4.
        c.V1 = c.S4 & 0xFFFF;
        if (c.V1 == (uint)(0)) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V0 = 0xA;
            if (c.V1 == c.V0) {
                c.V0 = 0x14;
            } else {
                c.V0 = 0x14;
                if (c.V1 == c.V0) {
                    c.V0 = 0x1E;
                } else {
                    c.V0 = 0x1E;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x28;
                    } else {
                        c.V0 = 0x28;
                        if (c.V1 != c.V0) goto l4;
                    }
                }
            }
        }
        c.V0 = c.S4 + 1;
        c.A2 = 0x00000000;
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 19864);
        c.A1 = (uint)(short)(mem.ReadU16(c.S1 + 126));
        c.V1 = c.V1 + 1;
        c.V1 = c.V1 << 12;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.A1 = c.A1 + 0x38;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14348);
        c.A1 = c.V1 + c.A1;
        c.RA = 0x8017BC38;
        Dispatcher.Call(c, m, c.V0);
    // Record +14 gets S5 plus a halfword indexed by +126: from 0x80180000 − 20580 when descriptor
    // +4 is 0, otherwise from − 20560, which starts 10 halfwords later.
    l4:
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A0 = (uint)(short)(mem.ReadU16(c.S3 + 4));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000 + 28652;
        if (c.A0 == (uint)(0)) {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)(mem.ReadU16(c.S1 + 126));
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 20580);
            c.V0 = c.S5 + c.V0;
        } else {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)(mem.ReadU16(c.S1 + 126));
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 20560);
            c.V0 = c.S5 + c.V0;
        }
        mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
        // +126 counts steps. After the write with index 8 it becomes 9 and the entity is
        // destroyed, so a live entity performs nine of these writes, the first during the setup
        // pass.
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 126, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
        if (c.V0 != (uint)(0)) {
            // S4 − 30 is tested unsigned at l7, so only indices 30–49 take the short path.
            c.V0 = c.S4 - 30;
            goto l7;
        }
        c.V0 = c.S4 - 30;
    l6:
        c.A0 = c.S1;
        c.RA = 0x8017BCD4;
        Dispatcher.Call(c, m, 0x8017B280);
        goto l13;
    // Indices 30–49 set +16 = 0x12 and keep their position. All other indices rebuild +2 and +6 on
    // each step from the record's halfwords +2 and +6, offset by ±38 and by −5 or 11, chosen the
    // same way as in setup.
    l7:
        c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
        if (c.V0 != (uint)(0)) {
            c.V0 = 0x12;
            mem.WriteU16(c.S1 + 16, (ushort)(c.V0));
            goto l8;
        }
        c.V0 = 0x12;
        c.V1 = mem.ReadU16(c.S1 + 20);
        c.V0 = 0x26;
        if (c.V1 == (uint)(0)) {
            mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
        } else {
            mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
            c.V0 = 0xFFFFFFDA;
            mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
        }
        c.V0 = 0xFFFFFFFB;
        mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12076);
        c.V0 = c.V0 & 0x20;
        if (c.V0 == (uint)(0)) {
            c.V0 = 0xB;
        } else {
            c.V0 = 0xB;
            mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
        }
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 13274);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 2, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 13278);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 6, (ushort)(c.V0));
    // The corner pass starts here. It uses S3 = angle +30, S4 = x from +2, S6 = y from +6, S5 =
    // radius +124, and S7 = 8 as the vertical shift.
    l8:
        c.S7 = 0x8;
        c.S3 = mem.ReadU16(c.S1 + 30);
        c.S4 = mem.ReadU16(c.S1 + 2);
        c.S6 = mem.ReadU16(c.S1 + 6);
        c.V0 = mem.ReadU16(c.S1 + 20);
        c.S5 = mem.ReadU16(c.S1 + 124);
        // Four angles are used in turn: a + 1536, a + 512, a − 1536 and a − 512. Between them S3
        // moves by −1024, −2048 and then +1024.
        c.A0 = c.S3 + 1536;
        // The horizontal offset is ((rcos(θ) >> 4) · r) >> 8, taken from the low 32 bits of the
        // product. It is subtracted from x when +20 is nonzero and added otherwise. For example, a
        // cosine result of 2048 with r = 256 gives (128 · 256) >> 8 = 128, so x = 100 becomes 228
        // when +20 is 0.
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017BD8C;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            var r_mult_1 = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)(r_mult_1);
            c.HI = (uint)(r_mult_1 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017BDB8;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            var r_mult_2 = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)(r_mult_2);
            c.HI = (uint)(r_mult_2 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        // The four points go to record +8/+10, +20/+22, +32/+34 and +44/+46, 12 bytes apart.
        mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017BDE4;
        // The vertical offset ((rsin(θ) >> 4) · r) >> 8 is always subtracted from y. S2 keeps the
        // sign-extended radius for the next cosine product.
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var r_mult_3 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)(r_mult_3);
        c.HI = (uint)(r_mult_3 >> 32);
        c.A0 = c.S3 - 1024;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017BE24;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_4 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_4);
            c.HI = (uint)(r_mult_4 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017BE48;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_5 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_5);
            c.HI = (uint)(r_mult_5 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017BE6C;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var r_mult_6 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)(r_mult_6);
        c.HI = (uint)(r_mult_6 >> 32);
        c.A0 = c.S3 - 2048;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017BEAC;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_7 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_7);
            c.HI = (uint)(r_mult_7 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017BED0;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_8 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_8);
            c.HI = (uint)(r_mult_8 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017BEF4;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var r_mult_9 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)(r_mult_9);
        c.HI = (uint)(r_mult_9 >> 32);
        c.A0 = c.S3 + 1024;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017BF34;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_10 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_10);
            c.HI = (uint)(r_mult_10 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017BF58;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_11 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_11);
            c.HI = (uint)(r_mult_11 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017BF7C;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        var r_mult_12 = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)(r_mult_12);
        c.HI = (uint)(r_mult_12 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
    l13:
        c.RA = mem.ReadU32(c.SP + 48);
        c.S7 = mem.ReadU32(c.SP + 44);
        c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 56;
    }

        /// <summary>
        /// Staged routine for the entity in A0, driven by halfword +44. Stage 0 sets up; stages 1
        /// and 3 add velocity to position; stage 2 adds no velocity and waits for a given value.
        /// Each stage advances when the halfword at 0x80070000 + 13352 reaches a given value. Paths
        /// that do not destroy the entity end at l4, which copies the record's byte +25 and
        /// halfwords +28 and +34.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170008_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 0x1;
        // +44 = 1 leads to the moving stage after this block. 0 goes to l0, 2 to l1 and 3 to l3.
        // Negative values and values above 3 only reach l4.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != (uint)(0)) {
                if (c.V1 == (uint)(0)) {
                    c.V0 = 0x8100;
                    goto l0;
                }
                c.V0 = 0x8100;
                goto l4;
            }
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                c.V0 = 0x3;
                goto l1;
            }
            c.V0 = 0x3;
            if (c.V1 == c.V0) {
                c.A0 = 0x7800;
                goto l3;
            }
            c.A0 = 0x7800;
            goto l4;
        // Stage 0 sets +22 = 0x8100 and copies +36 and +20 from the record. It also sets +84 = 1,
        // byte +24 = 0x10, +90 = 0 and +52 = 0x04020000.
        l0:
            mem.WriteU16(c.S1 + 22, (ushort)(c.V0));
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.A0 = 0x80000;
            mem.WriteU16(c.S1 + 36, (ushort)(c.V0));
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13292);
            c.S0 = 0xFFFF8000;
            mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 13358);
            c.V0 = 0x1;
            mem.WriteU16(c.S1 + 84, (ushort)(c.V0));
            c.V0 = 0x10;
            mem.WriteU8(c.S1 + 24, (byte)(c.V0));
            c.V0 = 0x04020000;
            mem.WriteU16(c.S1 + 90, (ushort)(0));
            mem.WriteU32(c.S1 + 52, c.V0);
            // +86 is the record's halfword at 0x80070000 + 13358 plus 0x8000, kept to 16 bits, so
            // 0x1234 becomes 0x9234 and 0x9234 becomes 0x1234. Stages 1–3 store the same value.
            c.V1 = c.V1 + c.S0;
            mem.WriteU16(c.S1 + 86, (ushort)(c.V1));
            c.RA = 0x8017C078;
            // The routine at 0x8017B48C is called with A0 = 0x80000. After it, the word at +12 is
            // set to 0xFFFF8000 (−0x8000).
            Dispatcher.Call(c, m, 0x8017B48C);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x7F00;
            // When bits 8–14 of +48 are nonzero, the function pointer at 0x80040000 − 14348 gets
            // A2 = 0 and A1 = ((selector + 1) << 12) + 0x280038, for example 0x281038 for selector
            // 0.
            if (c.V0 == (uint)(0)) {
                mem.WriteU32(c.S1 + 12, c.S0);
            } else {
                mem.WriteU32(c.S1 + 12, c.S0);
                c.V0 = 0x280000;
                c.V0 = c.V0 | 0x38;
                c.A0 = c.S1;
                c.A2 = 0x00000000;
                c.A1 = 0x80180000;
                c.A1 = mem.ReadU32(c.A1 - 19864);
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 14348);
                c.A1 = c.A1 + 1;
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 + c.V0;
                c.RA = 0x8017C0BC;
                Dispatcher.Call(c, m, c.V1);
            }
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto l2;
        }
        // Stage 1 adds the word velocities at +8 and +12 to the positions at +0 and +4 and calls
        // the routine at 0x8017B3FC with A0 = 0x7800. On the step where the halfword at 0x80070000
        // + 13352 equals 6, it calls the function pointer at 0x80040000 − 14348 with A1 =
        // ((selector + 1) << 12) + 0x1E0038 and moves to stage 2.
        c.A0 = 0x7800;
        c.V1 = 0xFFFF8000;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13358);
        c.A1 = mem.ReadU32(c.S1 + 8);
        c.A2 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = mem.ReadU32(c.S1 + 4);
        c.V0 = c.V0 + c.A1;
        c.V1 = c.V1 + c.A2;
        mem.WriteU32(c.S1, c.V0);
        mem.WriteU32(c.S1 + 4, c.V1);
        c.RA = 0x8017C104;
        Dispatcher.Call(c, m, 0x8017B3FC);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 13352);
        c.V0 = 0x6;
        if (c.V1 != c.V0) {
            c.V1 = 0x1E0000;
            goto l4;
        }
        c.V1 = 0x1E0000;
        c.V1 = c.V1 | 0x38;
        c.A0 = c.S1;
        c.A2 = 0x00000000;
        c.A1 = 0x80180000;
        c.A1 = mem.ReadU32(c.A1 - 19864);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14348);
        c.A1 = c.A1 + 1;
        c.A1 = c.A1 << 12;
        c.A1 = c.A1 + c.V1;
        c.RA = 0x8017C144;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto l2;
    // Stage 2 clears byte +24. It then compares the 32-bit word at 0x80070000 + 13352, which spans
    // the halfwords at 13352 and 13354 together, with 0x10008 before making the same 0x1E0038
    // call.
    l1:
        c.A0 = 0x10000;
        mem.WriteU8(c.S1 + 24, (byte)(0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13358);
        c.V1 = 0xFFFF8000;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 13352);
        c.A0 = c.A0 | 0x8;
        if (c.V0 != c.A0) {
            c.V0 = 0x1E0000;
        } else {
            c.V0 = 0x1E0000;
            c.V0 = c.V0 | 0x38;
            c.A0 = c.S1;
            c.A2 = 0x00000000;
            c.A1 = 0x80180000;
            c.A1 = mem.ReadU32(c.A1 - 19864);
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 14348);
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 12;
            c.A1 = c.A1 + c.V0;
            c.RA = 0x8017C1AC;
            Dispatcher.Call(c, m, c.V1);
        }
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 13352);
        c.V0 = 0xA;
        // When the halfword at 0x80070000 + 13352 is 0xA, the routine at 0x8017B48C gets A0 =
        // 0xFFF80000 (−0x80000, the negation of stage 0's value). +12 then becomes 0x8000 and the
        // stage moves to 3.
        if (c.V1 != c.V0) goto l4;
        c.A0 = 0xFFF80000;
        c.RA = 0x8017C1C8;
        Dispatcher.Call(c, m, 0x8017B48C);
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V1 = 0x8000;
        mem.WriteU32(c.S1 + 12, c.V1);
        c.V0 = c.V0 + 1;
    // This store of the raised stage counter is shared by stages 0, 1 and 2.
    l2:
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto l4;
    // Stage 3 sets byte +24 = 0x10, moves by velocity and calls 0x8017B3FC with A0 = 0x7800, as
    // stage 1 does. On the step where the halfword at 0x80070000 + 13352 is 0xF, the entity goes
    // to the routine at 0x8017B280 and l4's copies are skipped.
    l3:
        c.V0 = 0x10;
        c.V1 = 0xFFFF8000;
        mem.WriteU8(c.S1 + 24, (byte)(c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13358);
        c.A1 = mem.ReadU32(c.S1 + 8);
        c.A2 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = mem.ReadU32(c.S1 + 4);
        c.V0 = c.V0 + c.A1;
        c.V1 = c.V1 + c.A2;
        mem.WriteU32(c.S1, c.V0);
        mem.WriteU32(c.S1 + 4, c.V1);
        c.RA = 0x8017C220;
        Dispatcher.Call(c, m, 0x8017B3FC);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 13352);
        c.V0 = 0xF;
        if (c.V1 == c.V0) {
            c.A0 = c.S1;
            c.RA = 0x8017C23C;
            Dispatcher.Call(c, m, 0x8017B280);
            goto l5;
        }
    // Copies the record's byte +25 and halfwords +28 and +34 to the same entity offsets.
    l4:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU8(c.V0 + 13297);
        mem.WriteU8(c.S1 + 25, (byte)(c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13300);
        mem.WriteU16(c.S1 + 28, (ushort)(c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13306);
        mem.WriteU16(c.S1 + 34, (ushort)(c.V0));
    l5:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

        /// <summary>
        /// Per-step routine that uses the same descriptors, records and corner formulas as
        /// func_ptr_80170004_w0_053, with a simpler flow. Setup shifts only the vertical position.
        /// The extra setup and the per-step call run only for index S4 = 0. Every live step sets
        /// +16 = 0x12 and leaves the position alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_8017000C_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 56;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 48, c.RA);
        mem.WriteU32(c.SP + 44, c.S7);
        mem.WriteU32(c.SP + 40, c.S6);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU8(c.S1 + 49);
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 19864);
        if (c.V1 == (uint)(0)) {
            c.S4 = c.V0 & 0x7F;
            c.S5 = 0x0;
            c.S2 = 0x0;
        } else {
            c.S4 = c.V0 & 0x7F;
            c.S2 = 0x80;
            c.S5 = 0x18;
        }
        c.V0 = c.S4 << 3;
        c.V0 = c.V0 - c.S4;
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000 - 20540;
        c.A0 = mem.ReadU16(c.S1 + 44);
        if (c.A0 != (uint)(0)) {
            c.S3 = c.V0 + c.V1;
        } else {
            c.S3 = c.V0 + c.V1;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 13292);
            // In setup, +128 is −5, or 11 when bit 0x20 of the word at 0x80070000 + 12076 is set.
            // Only halfword +6 is shifted by it; +2 and +130 are left as they are.
            c.V0 = 0xFFFFFFFB;
            mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 20, (ushort)(c.V1));
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & 0x20;
            if (c.V0 == (uint)(0)) {
                c.A0 = 0x4;
            } else {
                c.A0 = 0x4;
                c.V0 = 0xB;
                mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V1 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 6, (ushort)(c.V0));
            c.V0 = 0x80040000;
            // The record index comes from the same call with A0 = 4 and A1 = 1. A −1 result is
            // stored at +100 and goes straight to destruction at l4.
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 0x1;
            c.RA = 0x8017C364;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.V1 == c.V0) {
                mem.WriteU32(c.S1 + 100, c.V1);
                goto l4;
            }
            mem.WriteU32(c.S1 + 100, c.V1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000 + 28652;
            c.A0 = (uint)(short)(mem.ReadU16(c.S3));
            if (c.A0 == (uint)(0)) {
                c.S0 = c.V0 + c.V1;
                c.V0 = 0x80;
                mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                c.V0 = 0xC0;
            } else {
                c.S0 = c.V0 + c.V1;
                c.V0 = 0xC0;
                mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                c.V0 = 0x80;
            }
            mem.WriteU8(c.S0 + 48, (byte)(c.V0));
            mem.WriteU8(c.S0 + 24, (byte)(c.V0));
            c.V0 = (uint)(short)(mem.ReadU16(c.S3 + 2));
            if (c.V0 == (uint)(0)) {
                c.V0 = c.S2 | 0x40;
                mem.WriteU8(c.S0 + 25, (byte)(c.S2));
                mem.WriteU8(c.S0 + 13, (byte)(c.S2));
                mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                mem.WriteU8(c.S0 + 37, (byte)(c.V0));
            } else {
                c.V0 = c.S2 | 0x40;
                mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                mem.WriteU8(c.S0 + 13, (byte)(c.V0));
                mem.WriteU8(c.S0 + 49, (byte)(c.S2));
                mem.WriteU8(c.S0 + 37, (byte)(c.S2));
            }
            c.V0 = mem.ReadU8(c.S3 + 10);
            mem.WriteU8(c.S0 + 40, (byte)(c.V0));
            mem.WriteU8(c.S0 + 28, (byte)(c.V0));
            mem.WriteU8(c.S0 + 16, (byte)(c.V0));
            mem.WriteU8(c.S0 + 4, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S3 + 11);
            mem.WriteU8(c.S0 + 41, (byte)(c.V0));
            mem.WriteU8(c.S0 + 29, (byte)(c.V0));
            mem.WriteU8(c.S0 + 17, (byte)(c.V0));
            mem.WriteU8(c.S0 + 5, (byte)(c.V0));
            c.V1 = mem.ReadU8(c.S3 + 12);
            c.V0 = 0x19;
            mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
            mem.WriteU8(c.S0 + 42, (byte)(c.V1));
            mem.WriteU8(c.S0 + 30, (byte)(c.V1));
            mem.WriteU8(c.S0 + 18, (byte)(c.V1));
            mem.WriteU8(c.S0 + 6, (byte)(c.V1));
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V1 = 0x137;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
            c.V0 = 0x08820000;
            // Only index 0 runs the 0x8017B524 call and sets +70, +71 and +58. Unlike
            // func_ptr_80170004_w0_053, it does not copy +174 here.
            if (c.S4 != (uint)(0)) {
                mem.WriteU32(c.S1 + 52, c.V0);
            } else {
                mem.WriteU32(c.S1 + 52, c.V0);
                c.A0 = c.S1;
                c.A1 = 0x00000000;
                c.RA = 0x8017C480;
                Dispatcher.Call(c, m, 0x8017B524);
                c.V0 = mem.ReadU32(c.S1 + 140);
                c.V1 = mem.ReadU16(c.V0 + 58);
                c.V0 = 0x1E;
                mem.WriteU8(c.S1 + 70, (byte)(c.V0));
                c.V0 = 0x20;
                mem.WriteU8(c.S1 + 71, (byte)(c.V0));
                mem.WriteU16(c.S1 + 58, (ushort)(c.V1));
            }
            c.V0 = c.S4 & 0x3;
            if (c.V0 == (uint)(0)) {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 0x60C;
                c.RA = 0x8017C4C0;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S3 + 8);
            mem.WriteU16(c.S1 + 30, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = mem.ReadU16(c.S3 + 6);
            mem.WriteU16(c.S1 + 126, (ushort)(0));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 124, (ushort)(c.V1));
        }
        // The per-step call runs for index 0 only, with A1 = ((selector + 1) << 12) + ((+126 + 1)
        // << 16) + 0x38. For example, selector 0 and +126 = 3 give 0x41038.
        if (c.S4 != (uint)(0)) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V0 = 0x80180000;
            c.V0 = mem.ReadU32(c.V0 - 19864);
            c.A1 = (uint)(short)(mem.ReadU16(c.S1 + 126));
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 << 12;
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 16;
            c.A1 = c.A1 + 0x38;
            c.A1 = c.V0 + c.A1;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14348);
            c.A2 = 0x00000000;
            c.RA = 0x8017C524;
            Dispatcher.Call(c, m, c.V0);
        }
        // Writes the table value plus S5 to record +14, as in func_ptr_80170004_w0_053, picking
        // the table by descriptor +4.
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A0 = (uint)(short)(mem.ReadU16(c.S3 + 4));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000 + 28652;
        if (c.A0 == (uint)(0)) {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)(mem.ReadU16(c.S1 + 126));
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 20580);
            c.V0 = c.S5 + c.V0;
        } else {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)(mem.ReadU16(c.S1 + 126));
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 20560);
            c.V0 = c.S5 + c.V0;
        }
        mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 126, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // There are nine live steps, as in func_ptr_80170004_w0_053: the step that raises +126 to
        // 9 destroys the entity at l4.
        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
        if (c.V0 != (uint)(0)) {
            c.V0 = 0x12;
            goto l5;
        }
        c.V0 = 0x12;
    l4:
        c.A0 = c.S1;
        c.RA = 0x8017C5C0;
        Dispatcher.Call(c, m, 0x8017B280);
        goto l10;
    // The corner pass uses the same four angles and formulas as func_ptr_80170004_w0_053, with +16
    // set to 0x12 on every live step.
    l5:
        c.S3 = mem.ReadU16(c.S1 + 30);
        c.S4 = mem.ReadU16(c.S1 + 2);
        c.S6 = mem.ReadU16(c.S1 + 6);
        c.S7 = 0x8;
        mem.WriteU16(c.S1 + 16, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        c.S5 = mem.ReadU16(c.S1 + 124);
        c.A0 = c.S3 + 1536;
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C5FC;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            var r_mult_1 = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)(r_mult_1);
            c.HI = (uint)(r_mult_1 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C628;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            var r_mult_2 = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)(r_mult_2);
            c.HI = (uint)(r_mult_2 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C654;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var r_mult_3 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)(r_mult_3);
        c.HI = (uint)(r_mult_3 >> 32);
        c.A0 = c.S3 - 1024;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C694;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_4 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_4);
            c.HI = (uint)(r_mult_4 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C6B8;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_5 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_5);
            c.HI = (uint)(r_mult_5 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C6DC;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var r_mult_6 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)(r_mult_6);
        c.HI = (uint)(r_mult_6 >> 32);
        c.A0 = c.S3 - 2048;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C71C;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_7 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_7);
            c.HI = (uint)(r_mult_7 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C740;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_8 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_8);
            c.HI = (uint)(r_mult_8 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C764;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var r_mult_9 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)(r_mult_9);
        c.HI = (uint)(r_mult_9 >> 32);
        c.A0 = c.S3 + 1024;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C7A4;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_10 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_10);
            c.HI = (uint)(r_mult_10 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C7C8;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_11 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_11);
            c.HI = (uint)(r_mult_11 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C7EC;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        var r_mult_12 = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)(r_mult_12);
        c.HI = (uint)(r_mult_12 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
    l10:
        c.RA = mem.ReadU32(c.SP + 48);
        c.S7 = mem.ReadU32(c.SP + 44);
        c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 56;
    }

        /// <summary>
        /// Runs the corner pass of func_ptr_8017000C_w0_053 from partway through. Before entry it
        /// needs S0 = record, S1 = entity, S3 = angle, S4 = x, S6 = y and V0 = the value for +16.
        /// It also needs an existing 56-byte frame with the caller's saved S0–S7 and RA at
        /// SP+16..48, which it reloads before raising SP by 56. It builds no frame of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_8017C5D4_w0_053(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        c.S7 = 0x8;
        mem.WriteU16(c.S1 + 16, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        c.S5 = mem.ReadU16(c.S1 + 124);
        c.A0 = c.S3 + 1536;
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C5FC;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            var r_mult_1 = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)(r_mult_1);
            c.HI = (uint)(r_mult_1 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C628;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            var r_mult_2 = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)(r_mult_2);
            c.HI = (uint)(r_mult_2 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C654;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var r_mult_3 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)(r_mult_3);
        c.HI = (uint)(r_mult_3 >> 32);
        c.A0 = c.S3 - 1024;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C694;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_4 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_4);
            c.HI = (uint)(r_mult_4 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C6B8;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_5 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_5);
            c.HI = (uint)(r_mult_5 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C6DC;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var r_mult_6 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)(r_mult_6);
        c.HI = (uint)(r_mult_6 >> 32);
        c.A0 = c.S3 - 2048;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C71C;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_7 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_7);
            c.HI = (uint)(r_mult_7 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C740;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_8 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_8);
            c.HI = (uint)(r_mult_8 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C764;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        var r_mult_9 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)(r_mult_9);
        c.HI = (uint)(r_mult_9 >> 32);
        c.A0 = c.S3 + 1024;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != (uint)(0)) {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C7A4;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_10 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_10);
            c.HI = (uint)(r_mult_10 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017C7C8;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            var r_mult_11 = (long)((int)c.V0) * (long)((int)c.S2);
            c.LO = (uint)(r_mult_11);
            c.HI = (uint)(r_mult_11 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
        }
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017C7EC;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        var r_mult_12 = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)(r_mult_12);
        c.HI = (uint)(r_mult_12 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7));
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
        c.RA = mem.ReadU32(c.SP + 48);
        c.S7 = mem.ReadU32(c.SP + 44);
        c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 56;
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170010_w0_053(CpuContext c, IMemory m) {
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170014_w0_053(CpuContext c, IMemory m) {
    }

        /// <summary>
        /// Returns 0x35 in V0 and changes nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void GetWeaponId_w0_053(CpuContext c, IMemory m) {
        c.V0 = 0x35;
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWeaponShieldSpell_w0_053(CpuContext c, IMemory m) {
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170024_w0_053(CpuContext c, IMemory m) {
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170028_w0_053(CpuContext c, IMemory m) {
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused2C_w0_053(CpuContext c, IMemory m) {
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused30_w0_053(CpuContext c, IMemory m) {
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused34_w0_053(CpuContext c, IMemory m) {
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused38_w0_053(CpuContext c, IMemory m) {
    }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused3C_w0_053(CpuContext c, IMemory m) {
    }

    }
}
