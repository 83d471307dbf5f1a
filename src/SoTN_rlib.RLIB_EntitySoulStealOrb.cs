/*
 * Runs per-frame behaviour for three kinds of entity. Each function receives an entity record's
 * address in A0 and branches on the halfword at offset 44: zero runs set-up, one runs the active
 * state, and any other value only unwinds the stack. The first two set-up paths get a slot number
 * from a function pointer read from memory. They destroy the entity if that number is -1 and
 * otherwise keep it at offset 100. Later frames turn that number into the address of a 52-byte
 * record in a shared table and write drawing data there. Each function saves the registers it uses
 * in a frame carved from SP and restores them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rlib {
        /// <summary>
        /// Handles the orb. Set-up reserves a slot and aims the heading at the object at
        /// 2147942400+13272 with a random bend. Later frames ramp speed and turn rate, steer toward
        /// that object and refresh the slot's four-corner record. Once the byte at offset 72 is
        /// nonzero, it raises the shared flag at 12150 and destroys itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntitySoulStealOrb(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The 32-byte frame keeps S1 at 20, S0 at 16 and RA at 24, so the epilogue can restore
            // them after the nested calls below overwrite those registers.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            // S1 holds the entity address for the whole function because A0 is reused for call
            // arguments.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
                c.A0 = 4u;
                c.V0 = 2147745792u;
                // Loads a function pointer from memory and calls it through the dispatcher with
                // A0=4 and A1=1. The result in V0 is treated as a slot number, with -1 meaning
                // none.
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149240788u;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left then arithmetic-right by 16 sign-extends the low halfword, so a
                // returned 0xFFFF compares equal to uint.MaxValue below.
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S0 == c.V0) {
                    c.A0 = c.S1;
                    c.RA = 2149241152u;
                    // With no slot, the entity is removed at once and none of the set-up below
                    // runs.
                    DestroyEntity_rlib(c, m);
                } else {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1504u;
                    c.RA = 2149240824u;
                    RLIB_InitializeEntity(c, m);
                    c.A0 = c.S1;
                    c.A1 = 2147942400u;
                    c.A1 = c.A1 + 13272u;
                    // The shifts and adds compute S0*52 (S*2+S=3S, *4=12S, +S=13S, *4=52S), the
                    // stride of the shared table; slot 3 gives 156.
                    c.V0 = c.S0 << 1;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 8u;
                    c.At = 2148007936u;
                    c.At = c.At + c.V0;
                    // Writes 8 to the halfword at offset 50 of the slot's record, since 28702 is
                    // 50 past the table start 28652 used in the active state.
                    a.WriteU16(c.At + 28702u, (ushort)c.V1);
                    c.V0 = a.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    // The slot number is kept at offset 100 so later frames find the same record.
                    a.WriteU32(c.S1 + 100u, c.S0);
                    a.WriteU16(c.S1 + 84u, (ushort)0);
                    // Sets bit 23 of the word at offset 52 while keeping its other bits.
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S1 + 52u, c.V0);
                    c.RA = 2149240900u;
                    // Returns in V0 the angle from this entity toward the object at
                    // 2147942400+13272, which A1 still points to.
                    RLIB_GetAngleBetweenEntities(c, m);
                    c.S0 = c.V0;
                    c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                    c.A0 = 2147942400u;
                    c.A0 = (uint)(short)a.ReadU16(c.A0 + 13274u);
                    // A2 is 1 when the entity's signed halfword at 6 is below 113. V1 below is 1
                    // when its signed halfword at 2 is below the object's halfword at the same
                    // offset (13274 = 13272+2).
                    c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
                    c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
                    c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                    // Both branches leave A1 = 1 exactly when the two tests agree, both true or
                    // both false.
                    if (c.V1 == 0u) {
                        c.A1 = c.A2 ^ 1u;
                    } else {
                        c.A1 = c.A2 ^ 1u;
                        c.A1 = c.A2;
                    }
                    c.V0 = c.A1 & 65535u;
                    // When the tests agree, a random amount is subtracted from the angle;
                    // otherwise it is added. The bend direction therefore depends on where the
                    // entity sits relative to 113 and to the object.
                    if (c.V0 != 0u) {
                        c.RA = 2149240964u;
                        Random_rlib(c, m);
                        // rand & 7 picks one of eight halfwords at 2149056512+5700; for example, 5
                        // reads offset 5710.
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU16(c.At + 5700u);
                        c.V0 = c.S0 - c.V0;
                    } else {
                        c.RA = 2149241000u;
                        Random_rlib(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU16(c.At + 5700u);
                        c.V0 = c.V0 + c.S0;
                    }
                    // The heading is stored at 124 and the speed at 128, starting at 1024. The
                    // turn rate at 126 and the halfword at 60 start at zero, and step 1 ramps
                    // them.
                    a.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 1024u;
                    a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    a.WriteU16(c.S1 + 126u, (ushort)0);
                    a.WriteU16(c.S1 + 60u, (ushort)0);
                }
            } else {
                c.V0 = 1u;
                // Any step other than 0 or 1 falls through to the epilogue with nothing done.
                bool isActive = c.V1 == c.V0;
                c.V1 = 16u;
                if (isActive) {
                    // Counts frames at 130, and on the 16th frame sets the halfword at 60 to 1.
                    // Because of the sign-extension, only the exact value 16 matches.
                    c.V0 = a.ReadU16(c.S1 + 130u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 130u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != c.V1) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        a.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    }
                    // A nonzero byte at 72 sends the entity to the shared-flag-and-destroy branch
                    // instead of moving it.
                    c.V0 = a.ReadU8(c.S1 + 72u);
                    if (c.V0 == 0u) {
                        // While the signed value at 26 is below 256, the halfword at 28 grows by
                        // 16 and is copied into 26. Offset 26 thus tracks 28 (16, 32, ...) until
                        // it reaches 256.
                        c.V0 = (uint)(short)a.ReadU16(c.S1 + 26u);
                        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S1 + 28u);
                            c.V0 = c.V0 + 16u;
                            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
                            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
                        }
                        // The turn rate at 126 rises by 2 per frame until it reaches 512. The
                        // speed at 128 rises by 4 per frame up to 2048. Both compares are
                        // unsigned.
                        c.V0 = a.ReadU16(c.S1 + 126u);
                        c.V0 = (uint)(c.V0 < 512u ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S1 + 126u);
                            c.V0 = c.V0 + 2u;
                            a.WriteU16(c.S1 + 126u, (ushort)c.V0);
                        }
                        c.V0 = a.ReadU16(c.S1 + 128u);
                        c.V0 = (uint)(c.V0 < 2048u ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S1 + 128u);
                            c.V0 = c.V0 + 4u;
                            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                        }
                        c.A1 = 2147942400u;
                        c.A1 = c.A1 + 13272u;
                        c.A0 = c.S1;
                        c.RA = 2149241288u;
                        // A fresh angle toward the same object is taken every frame.
                        RLIB_GetAngleBetweenEntities(c, m);
                        c.A0 = a.ReadU16(c.S1 + 126u);
                        c.A1 = a.ReadU16(c.S1 + 124u);
                        c.A2 = c.V0 & 65535u;
                        c.RA = 2149241304u;
                        // Called with the turn rate in A0, the current heading in A1 and the
                        // target angle in A2. Its V0 becomes the new heading.
                        RLIB_GetNormalizedAngle(c, m);
                        c.A1 = a.ReadU16(c.S1 + 128u);
                        c.A0 = c.V0 & 65535u;
                        a.WriteU16(c.S1 + 124u, (ushort)c.V0);
                        c.RA = 2149241320u;
                        // Called with the new heading in A0 and the speed from 128 in A1.
                        RLIB_UnkEntityFunc0(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149241328u;
                        func_801A632C(c, m);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 5812u;
                        c.V1 = a.ReadU32(c.S1 + 100u);
                        c.A1 = c.S1;
                        // Rebuilds the slot record address as 2148007936+28652+index*52 from the
                        // number saved at 100. S0 keeps that address across the animate call.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = c.V0 + c.V1;
                        c.RA = 2149241380u;
                        // Animated with the table at 2149056512+5812 in A0 and the entity in A1.
                        // The frame number then read from offset 86 selects the rectangle below.
                        RLIB_AnimateEntity(c, m);
                        c.V0 = 24u;
                        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                        c.V0 = 404u;
                        a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        // Frame n selects entry n-1 of 8-halfword entries at 2149056512+5716, via
                        // ((n*8-8)&0xFFFF)*2 bytes. For example, frame 3 starts 32 bytes in.
                        c.V0 = a.ReadU16(c.S1 + 86u);
                        c.V1 = 2149056512u;
                        c.V1 = c.V1 + 5716u;
                        c.V0 = c.V0 << 3;
                        c.V0 = c.V0 - 8u;
                        c.V0 = c.V0 & 65535u;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = a.ReadU16(c.S1 + 2u);
                        // The first two entries are offsets added to the entity's halfwords at 2
                        // and 6, giving x and y. Each result is written twice: x at 8 and 32, y at
                        // 10 and 22.
                        c.A0 = a.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        a.WriteU16(c.S0 + 32u, (ushort)c.V1);
                        a.WriteU16(c.S0 + 8u, (ushort)c.V1);
                        c.V1 = a.ReadU16(c.S1 + 6u);
                        c.A0 = a.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                        a.WriteU16(c.S0 + 10u, (ushort)c.V1);
                        // The next two entries are added to x and y as a width and height, filling
                        // 20/44 and 34/46. The corners are therefore (x,y) at 8/10, (x+w,y) at
                        // 20/22, (x,y+h) at 32/34 and (x+w,y+h) at 44/46.
                        c.V1 = a.ReadU16(c.S0 + 8u);
                        c.A0 = a.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        a.WriteU16(c.S0 + 20u, (ushort)c.V1);
                        c.V1 = a.ReadU16(c.S0 + 10u);
                        c.A0 = a.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                        a.WriteU16(c.S0 + 34u, (ushort)c.V1);
                        // Each of the last four entries supplies one byte, stored twice so the
                        // byte pairs follow the corners. The fifth entry goes with both left
                        // corners (12, 36), the seventh with both right corners (24, 48), the
                        // sixth with the top (13, 25) and the eighth with the bottom (37, 49).
                        c.V1 = a.ReadU8(c.V0);
                        c.V0 = c.V0 + 2u;
                        a.WriteU8(c.S0 + 36u, (byte)c.V1);
                        a.WriteU8(c.S0 + 12u, (byte)c.V1);
                        c.V1 = a.ReadU8(c.V0);
                        c.V0 = c.V0 + 2u;
                        a.WriteU8(c.S0 + 25u, (byte)c.V1);
                        a.WriteU8(c.S0 + 13u, (byte)c.V1);
                        c.V1 = a.ReadU8(c.V0);
                        a.WriteU8(c.S0 + 48u, (byte)c.V1);
                        a.WriteU8(c.S0 + 24u, (byte)c.V1);
                        c.V0 = a.ReadU8(c.V0 + 2u);
                        a.WriteU8(c.S0 + 49u, (byte)c.V0);
                        a.WriteU8(c.S0 + 37u, (byte)c.V0);
                        // The entity's halfword at 36 is copied to offset 38 of the record, and
                        // offset 50 is cleared.
                        c.V0 = a.ReadU16(c.S1 + 36u);
                        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 50u, (ushort)0);
                    } else {
                        // If the halfword at 2147942400+12150 is still zero, it is set to 1 and
                        // its neighbour at 12152 to 8. If it is already set, both are left alone.
                        // The entity is destroyed either way.
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 12150u;
                        c.V0 = a.ReadU16(c.V1);
                        if (c.V0 != 0u) {
                            c.V0 = 1u;
                        } else {
                            c.V0 = 1u;
                            a.WriteU16(c.V1, (ushort)c.V0);
                            c.V0 = 8u;
                            c.At = 2147942400u;
                            a.WriteU16(c.At + 12152u, (ushort)c.V0);
                        }
                        c.A0 = c.S1;
                        c.RA = 2149241152u;
                        DestroyEntity_rlib(c, m);
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Sprays twelve particles held in twelve consecutive 52-byte records starting at the
        /// entity's slot, then moves them every frame until a 48-frame timer runs out. The
        /// parameter at offset 48 selects one of two angle fans and mirrored drift values. While
        /// the halfword at 60 and a bit in a global word stay set, the entity also slides and
        /// totals its movement into bytes 70 and 71.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityEnemyBlood(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The 40-byte frame saves S0 to S4 and RA, because the set-up loop keeps the record
            // pointer in S0, the count in S2, the angle term in S3 and the parameter in S4 across
            // calls.
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 36u, c.RA);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
                c.A0 = 17u;
                c.V0 = 2147745792u;
                // Different pointer and arguments from the orb: A0=17 and A1=12, where 12 matches
                // the number of records filled below.
                c.V0 = a.ReadU32(c.V0 - 14368u);
                c.A1 = 12u;
                c.RA = 2149241716u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S2 == c.V0) {
                    c.A0 = c.S1;
                    c.RA = 2149242232u;
                    DestroyEntity_rlib(c, m);
                } else {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1504u;
                    c.S3 = 768u;
                    c.RA = 2149241752u;
                    RLIB_InitializeEntity(c, m);
                    // S0 starts at offset 50 of the slot record (28702 = 28652+50), so the
                    // negative offsets below land on that record's fields. For example, S0-42 is
                    // offset 8 and S0-26 is offset 24.
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 + 28702u;
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S2;
                    // The slot number is stored before S2 is reused as the loop count of 12.
                    a.WriteU32(c.S1 + 100u, c.S2);
                    c.S2 = 12u;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.V0 + c.A0;
                    c.S4 = a.ReadU16(c.S1 + 48u);
                    c.V0 = 1u;
                    // The timer at 124 starts at 48. Each active frame decrements it, and the
                    // entity is destroyed when it reaches 0.
                    a.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    c.V0 = 48u;
                    a.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 8u;
                    a.WriteU8(c.S1 + 71u, (byte)c.V0);
                    c.V0 = 192u;
                    a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    c.V0 = a.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    a.WriteU16(c.S1 + 84u, (ushort)0);
                    a.WriteU8(c.S1 + 70u, (byte)0);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S1 + 52u, c.V0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.RA = 2149241860u;
                        Random_rlib(c, m);
                        c.V0 = c.V0 & 7u;
                        // The record's x is the entity's halfword at 2 plus (rand & 7) - 5, a
                        // spread of -5 to +2. The y below gets the same spread from offset 6.
                        c.V1 = a.ReadU16(c.S1 + 2u);
                        c.V0 = c.V0 - 5u;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU16(c.S0 - 42u, (ushort)c.V1);
                        c.RA = 2149241884u;
                        Random_rlib(c, m);
                        c.V1 = 4u;
                        c.V0 = c.V0 & 7u;
                        c.A0 = a.ReadU16(c.S1 + 6u);
                        c.V0 = c.V0 - 5u;
                        // Clears the words at offsets 16 and 20, which the active loop uses as x
                        // and y accumulators. Sets the bytes at 12 and 13 to 4.
                        a.WriteU32(c.S0 - 34u, 0u);
                        a.WriteU32(c.S0 - 30u, 0u);
                        a.WriteU8(c.S0 - 38u, (byte)c.V1);
                        a.WriteU8(c.S0 - 37u, (byte)c.V1);
                        c.A0 = c.A0 + c.V0;
                        // The angle is 2880 - S3 when the parameter is zero, otherwise S3 + 3264.
                        // S3 falls from 768 by 64 per record, so the twelve angles are 2112, 2176
                        // ... 2816 or 4032, 3968 ... 3328.
                        if (c.S4 == 0u) {
                            a.WriteU16(c.S0 - 40u, (ushort)c.A0);
                            c.RA = 2149241952u;
                            Random_rlib(c, m);
                            c.A0 = 2880u;
                            c.A0 = c.A0 - c.S3;
                        } else {
                            a.WriteU16(c.S0 - 40u, (ushort)c.A0);
                            c.RA = 2149241936u;
                            Random_rlib(c, m);
                            c.A0 = c.S3 + 3264u;
                        }
                        c.V0 = c.V0 & 15u;
                        c.V0 = c.V0 << 4;
                        // The speed argument is 384 plus a random multiple of 16 up to 240, so it
                        // ranges from 384 to 624.
                        c.A1 = c.V0 + 384u;
                        c.RA = 2149241976u;
                        RLIB_UnkEntityFunc0(c, m);
                        // The entity's words at 8 and 12, read after UnkEntityFunc0 returns,
                        // become the record's per-frame x and y steps at offsets 24 and 28.
                        c.V0 = a.ReadU32(c.S1 + 8u);
                        a.WriteU32(c.S0 - 26u, c.V0);
                        c.V0 = a.ReadU32(c.S1 + 12u);
                        c.A0 = a.ReadU32(c.S0 - 26u);
                        // Adding 63 before the arithmetic shift makes a negative x step divide by
                        // 64 rounding toward zero. The negated quotient is stored at 40 as the
                        // change applied to the x step each frame. Example: -200 gives -137>>6 =
                        // -3, stored as 3.
                        if ((int)c.A0 >= 0) {
                            a.WriteU32(c.S0 - 22u, c.V0);
                        } else {
                            a.WriteU32(c.S0 - 22u, c.V0);
                            c.A0 = c.A0 + 63u;
                        }
                        // Multiplying by the assembled constant and keeping HI, then shifting by 3
                        // and subtracting the sign bit, divides the y step by 48 rounding toward
                        // zero. Example: a step of 4800 gives 100, so offset 44 gets 3072-100 =
                        // 2972.
                        c.V0 = 715784192u;
                        c.V1 = a.ReadU32(c.S0 - 22u);
                        c.V0 = c.V0 | 43691u;
                        long product = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.S3 = c.S3 - 64u;
                        c.S2 = c.S2 - 1u;
                        c.V0 = (uint)((int)c.A0 >> 6);
                        c.V0 = 0u - c.V0;
                        c.V1 = (uint)((int)c.V1 >> 31);
                        a.WriteU32(c.S0 - 10u, c.V0);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = 0u - c.V0;
                        c.V0 = c.V0 + 3072u;
                        a.WriteU32(c.S0 - 6u, c.V0);
                        c.RA = 2149242080u;
                        Random_rlib(c, m);
                        c.V0 = c.V0 & 7u;
                        // The per-record countdown at 32 and its reload value at 34 are both a
                        // random 7..14.
                        c.V0 = c.V0 + 7u;
                        a.WriteU16(c.S0 - 16u, (ushort)c.V0);
                        a.WriteU16(c.S0 - 18u, (ushort)c.V0);
                        c.V0 = 128u;
                        a.WriteU8(c.S0 - 46u, (byte)c.V0);
                        c.V0 = 16u;
                        a.WriteU8(c.S0 - 44u, (byte)c.V0);
                        a.WriteU8(c.S0 - 45u, (byte)0);
                        c.V1 = a.ReadU16(c.S1 + 36u);
                        c.V0 = 2u;
                        // The halfword at 50 is set to 2, and offset 38 gets the entity's halfword
                        // at 36, which was set to 192 above.
                        a.WriteU16(c.S0, (ushort)c.V0);
                        // S2 counts down from 12, and S0 advances by 52 only while records remain.
                        if (c.S2 == 0u) {
                            a.WriteU16(c.S0 - 12u, (ushort)c.V1);
                            break;
                        }
                        a.WriteU16(c.S0 - 12u, (ushort)c.V1);
                        c.S0 = c.S0 + 52u;
                    }
                    // With a zero parameter, the entity's word at 8 becomes -81920 and the
                    // per-frame change at 128 becomes +512. Otherwise they are +81920 and -512.
                    // The word at 12 is cleared in both cases.
                    if (c.S4 == 0u) {
                        c.V0 = 65536u;
                        c.V0 = 4294836224u;
                        c.V0 = c.V0 | 49152u;
                        a.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 512u;
                    } else {
                        c.V0 = 65536u;
                        c.V0 = c.V0 | 16384u;
                        a.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 4294966784u;
                    }
                    a.WriteU32(c.S1 + 128u, c.V0);
                    a.WriteU32(c.S1 + 12u, 0u);
                }
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    // The &65535 makes a decrement from 1 the destroy case. Starting from 48, the
                    // 48th active frame removes the entity.
                    c.V0 = a.ReadU16(c.S1 + 124u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = c.V0 & 65535u;
                    if (c.V0 == 0u) {
                        c.A0 = c.S1;
                        c.RA = 2149242232u;
                        DestroyEntity_rlib(c, m);
                    } else {
                        // The halfword at 60 gates the sliding block. It is cleared as soon as bit
                        // 25 of the word at 2147942400+12076 is found clear.
                        c.V0 = a.ReadU16(c.S1 + 60u);
                        if (c.V0 == 0u) {
                            c.V1 = 33554432u;
                        } else {
                            c.V1 = 33554432u;
                            c.V0 = 2147942400u;
                            c.V0 = a.ReadU32(c.V0 + 12076u);
                            c.V0 = c.V0 & c.V1;
                            if (c.V0 == 0u) {
                                c.A0 = c.S1;
                                a.WriteU16(c.S1 + 60u, (ushort)0);
                            } else {
                                c.A0 = c.S1;
                                // Adds the change at 128 to the word at 8 before calling
                                // func_801A632C. It then measures how far the halfword at 2 moved
                                // across that call.
                                c.V0 = a.ReadU32(c.S1 + 8u);
                                c.V1 = a.ReadU32(c.S1 + 128u);
                                c.S0 = a.ReadU16(c.S1 + 2u);
                                c.V0 = c.V0 + c.V1;
                                a.WriteU32(c.S1 + 8u, c.V0);
                                c.RA = 2149242304u;
                                func_801A632C(c, m);
                                c.V0 = a.ReadU16(c.S1 + 2u);
                                c.V1 = c.S0 - c.V0;
                                // Takes the absolute value of the movement from its low 16 bits:
                                // bit 15 decides whether to negate.
                                c.V0 = c.V1 << 16;
                                if ((int)c.V0 >= 0) {
                                    c.S0 = c.V1;
                                } else {
                                    c.S0 = c.V1;
                                    c.S0 = 0u - c.V1;
                                }
                                // While the timer is 17 or more, the movement totals at 126. Byte
                                // 70 gets total/2 and byte 71 gets total/4+8, for example 20 and
                                // 18 from a total of 40. Below 17 the halfword at 60 is cleared
                                // instead.
                                c.V0 = a.ReadU16(c.S1 + 124u);
                                c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = a.ReadU16(c.S1 + 126u);
                                    c.V0 = c.S0 + c.V0;
                                    a.WriteU16(c.S1 + 126u, (ushort)c.V0);
                                    c.V0 = a.ReadU16(c.S1 + 126u);
                                    c.V1 = a.ReadU16(c.S1 + 126u);
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 >> 2;
                                    c.V1 = c.V1 + 8u;
                                    a.WriteU8(c.S1 + 70u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 71u, (byte)c.V1);
                                } else {
                                    a.WriteU16(c.S1 + 60u, (ushort)0);
                                }
                                // With the byte at 72 set and the shared flag at 12150 still zero,
                                // the flag becomes 1 and 12152 becomes 8. Then a function pointer
                                // from memory is called with A0=60 and A1=4, and a nonzero result
                                // doubles 12152 to 16. The word at 12080 is incremented either
                                // way, and clearing 60 keeps this block from running again.
                                c.V0 = a.ReadU8(c.S1 + 72u);
                                if (c.V0 != 0u) {
                                    c.V1 = 2147942400u;
                                    c.V1 = c.V1 + 12150u;
                                    c.V0 = a.ReadU16(c.V1);
                                    if (c.V0 != 0u) {
                                        c.A0 = 60u;
                                    } else {
                                        c.A0 = 60u;
                                        c.V0 = 1u;
                                        a.WriteU16(c.V1, (ushort)c.V0);
                                        c.V1 = 2147745792u;
                                        c.V1 = a.ReadU32(c.V1 - 14236u);
                                        c.V0 = 8u;
                                        c.At = 2147942400u;
                                        a.WriteU16(c.At + 12152u, (ushort)c.V0);
                                        c.A1 = 4u;
                                        c.RA = 2149242480u;
                                        Dispatcher.Call(c, m, c.V1);
                                        if (c.V0 != 0u) {
                                            c.V0 = 2147942400u;
                                            c.V0 = a.ReadU16(c.V0 + 12152u);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2147942400u;
                                            a.WriteU16(c.At + 12152u, (ushort)c.V0);
                                        }
                                    }
                                    c.V1 = 2147942400u;
                                    c.V1 = c.V1 + 12080u;
                                    c.V0 = a.ReadU32(c.V1);
                                    c.V0 = c.V0 + 1u;
                                    a.WriteU32(c.V1, c.V0);
                                    a.WriteU16(c.S1 + 60u, (ushort)0);
                                }
                            }
                        }
                        // Runs every living frame regardless of offset 60. A2 points at offset 32
                        // of the first record (28684 = 28652+32), so A2-24 is x at 8, A2-22 is y
                        // at 10, and A2+8 and A2+12 are the step changes at 40 and 44.
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 + 28684u;
                        c.V1 = a.ReadU32(c.S1 + 100u);
                        c.S2 = 12u;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.A2 = c.V0 + c.A0;
                        while (true) {
                            Interrupts.Poll(c, m);
                            // Copies x and y into the halfwords at 18 and 22, which lie inside the
                            // accumulator words at 16 and 20. Each step grows by its change and
                            // each accumulator by its step. The halfwords at 18 and 22 are then
                            // read back as the new x and y, so edits made to x and y, such as the
                            // bump below, carry into the accumulators.
                            c.V0 = a.ReadU16(c.A2 - 24u);
                            c.V1 = a.ReadU16(c.A2 - 22u);
                            c.A0 = a.ReadU32(c.A2 + 8u);
                            c.A1 = a.ReadU32(c.A2 + 12u);
                            a.WriteU16(c.A2 - 14u, (ushort)c.V0);
                            c.V0 = a.ReadU32(c.A2 - 8u);
                            a.WriteU16(c.A2 - 10u, (ushort)c.V1);
                            c.V1 = a.ReadU32(c.A2 - 4u);
                            c.V0 = c.V0 + c.A0;
                            a.WriteU32(c.A2 - 8u, c.V0);
                            c.V0 = a.ReadU32(c.A2 - 16u);
                            c.A0 = a.ReadU32(c.A2 - 8u);
                            c.V1 = c.V1 + c.A1;
                            a.WriteU32(c.A2 - 4u, c.V1);
                            c.V1 = a.ReadU32(c.A2 - 12u);
                            c.A1 = a.ReadU32(c.A2 - 4u);
                            c.V0 = c.V0 + c.A0;
                            a.WriteU32(c.A2 - 16u, c.V0);
                            c.A0 = a.ReadU16(c.A2 - 14u);
                            c.V0 = a.ReadU16(c.A2);
                            c.V1 = c.V1 + c.A1;
                            a.WriteU32(c.A2 - 12u, c.V1);
                            c.V1 = a.ReadU16(c.A2 - 10u);
                            // The countdown at 32 drops by one. Only when its low 16 bits reach
                            // zero and the byte at 12 is nonzero do the bytes at 12 and 13 shrink
                            // by one and the countdown reload from 34.
                            c.V0 = c.V0 - 1u;
                            a.WriteU16(c.A2, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            a.WriteU16(c.A2 - 24u, (ushort)c.A0);
                            if (c.V0 != 0u) {
                                a.WriteU16(c.A2 - 22u, (ushort)c.V1);
                            } else {
                                a.WriteU16(c.A2 - 22u, (ushort)c.V1);
                                c.V0 = a.ReadU8(c.A2 - 20u);
                                if (c.V0 != 0u) {
                                    c.V0 = a.ReadU8(c.A2 - 19u);
                                    c.V1 = a.ReadU8(c.A2 - 20u);
                                    c.V0 = c.V0 - 1u;
                                    // Adding 255 to the byte decrements it modulo 256, and its low
                                    // bit gives the new value's parity. When the new value is
                                    // even, x and y each step by +1, so counting down from 4 moves
                                    // the point on reaching 2 and 0.
                                    c.V1 = c.V1 + 255u;
                                    a.WriteU8(c.A2 - 20u, (byte)c.V1);
                                    c.V1 = c.V1 & 1u;
                                    if (c.V1 != 0u) {
                                        a.WriteU8(c.A2 - 19u, (byte)c.V0);
                                    } else {
                                        a.WriteU8(c.A2 - 19u, (byte)c.V0);
                                        c.V0 = a.ReadU16(c.A2 - 24u);
                                        c.V1 = a.ReadU16(c.A2 - 22u);
                                        c.V0 = c.V0 + 1u;
                                        c.V1 = c.V1 + 1u;
                                        a.WriteU16(c.A2 - 24u, (ushort)c.V0);
                                        a.WriteU16(c.A2 - 22u, (ushort)c.V1);
                                    }
                                    c.V0 = a.ReadU16(c.A2 + 2u);
                                    a.WriteU16(c.A2, (ushort)c.V0);
                                }
                            }
                            // Twelve records are walked, 52 bytes apart, matching the twelve
                            // filled at set-up.
                            c.S2 = c.S2 - 1u;
                            if (c.S2 == 0u) {
                                break;
                            }
                            c.A2 = c.A2 + 52u;
                        }
                        c.A2 = c.A2 + 52u;
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Sets up and animates a decoration chosen by the parameter at 48, which indexes 20-byte
        /// records at 2149056512+5848; parameter 2 reads the record at 5888. The record's fields
        /// are copied into the entity only on step 0. Every call animates the entity with the
        /// pointer in the record's word at 16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityRoomForeground(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.A0 = a.ReadU16(c.S0 + 44u);
            // Computes param*20 as (p*4+p)*4. The record address lands in S1 on both branches, so
            // the animate call at the end has it on every frame.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 5848u;
            if (c.A0 != 0u) {
                c.S1 = c.V0 + c.V1;
            } else {
                c.S1 = c.V0 + c.V1;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1576u;
                c.RA = 2149242900u;
                RLIB_InitializeEntity(c, m);
                // Copies halfwords 0, 2, 4 and 6 of the record to entity offsets 84, 36, 90 and
                // 22, and its bytes at 8 and 10 to 25 and 24.
                c.V0 = a.ReadU16(c.S1);
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 2u);
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 4u);
                a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6u);
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S1 + 8u);
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 10u);
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                // A zero word leaves the entity's existing value at 52 in place.
                c.V0 = a.ReadU32(c.S1 + 12u);
                if (c.V0 != 0u) {
                    a.WriteU32(c.S0 + 52u, c.V0);
                }
                // Parameters 5 and above also get 2048 at offset 30 and bit 2 set in byte 25, on
                // top of the byte just copied there.
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 2048u;
                } else {
                    c.V1 = 2048u;
                    c.V0 = a.ReadU8(c.S0 + 25u);
                    a.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.V0 = c.V0 | 4u;
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                }
            }
            // The record's word at 16 goes in A0 and the entity in A1, the same argument order the
            // orb uses for RLIB_AnimateEntity.
            c.A0 = a.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 2149243040u;
            RLIB_AnimateEntity(c, m);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
