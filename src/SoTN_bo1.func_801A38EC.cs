/*
 * Runs one frame of a state machine for the record whose address arrives in A0. That address is
 * moved to S2, and the halfword at offset 44 picks an entry from a table of handler addresses. The
 * switch maps each known address to one or two local helpers, and each helper reads and writes the
 * record through the shared CpuContext registers and memory. Most helpers load S1 with the parent
 * record from the word at 156, and they keep an angle in S0/A0 across rcos/rsin calls. The helpers
 * share a local destroy flag that is checked once after the switch, and a bit in a global word can
 * skip the whole frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_bo1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A38EC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // m must really be a PSMemory, or the cast throws InvalidCastException. The same object
        // still goes unchanged to every call as m.
        var mem = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // Spawn, Fade, Trail and Flicker set this flag when the record should end. It is tested
        // once after the switch, so DestroyEntity_bo1 is called at most once per frame.
        bool destroy = false;

        // Keeps the low 16 bits and sign-extends them, so 0xFFFF becomes 0xFFFFFFFF (-1) and 4224
        // stays 4224.
        static uint SignExtend16(uint value) => (uint)((int)(value << 16) >> 16);
        // Multiplies with 32-bit wraparound, then shifts right arithmetically by 12, so 4096 acts
        // as 1.0. Scale(4096, 36) = 36 and Scale(-2048, 36) = -18.
        static uint Scale(uint value, uint factor) => (uint)((int)(value * factor) >> 12);

        // Forms the full signed 64-bit product and splits it into LO and HI. Callers here only
        // read LO, so only products that fit 32 bits are used meaningfully.
        void MultiplySigned(uint left, uint right) {
            long product = (long)(int)left * (int)right;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }

        // Needs S1 to point at the source record. Copies its angle halfword (30) and its X and Y
        // halfwords (2, 6) into S2. Leaves S0 and A0 holding that angle plus 1024, sign-extended,
        // ready for the next rcos call.
        void CopyParentPosition() {
            c.S0 = mem.ReadU16(c.S1 + 30u);
            mem.WriteU16(c.S2 + 30u, (ushort)c.S0);
            c.S0 = SignExtend16(c.S0 + 1024u);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            c.A0 = c.S0;
            mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
        }

        // Expects A0 and S0 to hold the angle. Adds Scale(cos, factor) to X at entity+2 and
        // Scale(sin, factor) to Y at entity+6, so factor 36 with a cosine of 4096 moves X by 36.
        // cosReturn and sinReturn are loaded into RA before the two calls.
        void Orbit(uint entity, uint factor, uint cosReturn, uint sinReturn) {
            c.RA = cosReturn;
            SoTN_main.rcos(c, m);
            // A0 is reloaded from S0 so that rsin gets the same angle whatever rcos left in A0.
            c.A0 = c.S0;
            c.V1 = Scale(c.V0, factor);
            c.V0 = mem.ReadU16(entity + 2u) + c.V1;
            mem.WriteU16(entity + 2u, (ushort)c.V0);
            c.RA = sinReturn;
            SoTN_main.rsin(c, m);
            c.V1 = Scale(c.V0, factor);
            c.V0 = mem.ReadU16(entity + 6u) + c.V1;
            mem.WriteU16(entity + 6u, (ushort)c.V0);
        }

        // Moves the record along the angle by its speed word at 164. It adds (speed >> 12) × cos
        // to the 32-bit word at offset 0, which overlaps the X halfword at 2. With a speed of
        // 5505024 (1344 after the shift) and a cosine of 4096, the word grows by 5505024.
        void AdvanceX(uint cosReturn) {
            c.RA = cosReturn;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)((int)mem.ReadU32(c.S2 + 164u) >> 12);
            MultiplySigned(c.V1, c.V0);
            // Leaves A0 equal to S0 for the rsin call that every caller makes right after.
            c.A0 = c.S0;
            c.V1 = mem.ReadU32(c.S2);
            c.V0 = c.LO + c.V1;
            mem.WriteU32(c.S2, c.V0);
        }

        // Finishes the four-vertex entry at A2; callers have already written the X values at 8 and
        // 20. It needs V0 = the record's Y, S0 = the Y half-width and S1 = the X half-width. One
        // edge is the record's point ±(S1, S0), and the other is the point at 190/194, which is
        // the X and Y of the record 188 bytes further on.
        void SpreadQuad() {
            c.V0 = c.V0 + c.S0;
            mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6u) - c.S0;
            mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 190u) + c.S1;
            mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 190u) - c.S1;
            mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 194u) + c.S0;
            mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 194u) - c.S0;
            mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
        }

        // First state. Returns true only when this record got a 52-byte entry, so Follow runs in
        // the same frame. Returns false when parameter 48 sends the record to another state, or
        // when no entry was free (destroy is set then).
        bool Spawn() {
            c.A0 = 2149056512u + 2856u;
            c.RA = 2149202260u;
            BO1_InitializeEntity(c, m);
            c.V1 = mem.ReadU16(c.S2 + 48u);
            c.V0 = 4u;
            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V0 = 8u;
            mem.WriteU8(c.S2 + 71u, (byte)c.V0);
            mem.WriteU8(c.S2 + 70u, (byte)c.V0);
            // A nonzero parameter at 48 comes from another instance: Spawn writes 256 into its
            // companion and Ignite writes 1. Bit 256 selects state 32; any other value selects
            // state 16 and sets 86 to 100.
            if (c.V1 != 0u) {
                c.V0 = mem.ReadU16(c.S2 + 48u) & 256u;
                mem.WriteU16(c.S2 + 60u, (ushort)0);
                if (c.V0 != 0u) {
                    c.V0 = 32u;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 60u, (ushort)0);
                } else {
                    c.V0 = 100u;
                    mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
                    c.V0 = 16u;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                }
                return false;
            }

            // Only a record with parameter 0 gets here. It tries to allocate a companion from the
            // range A0..A0+9024. S3 keeps the angle plus 1024, not yet sign-extended, for both
            // orbit steps.
            c.A0 = 2148007936u - 13160u;
            c.A1 = c.A0 + 9024u;
            c.RA = 2149202360u;
            BO1_AllocEntity(c, m);
            c.V1 = mem.ReadU16(c.S2 + 30u);
            c.S1 = c.V0;
            c.S3 = c.V1 + 1024u;
            // If allocation returns 0, the companion is skipped but this record is still set up.
            if (c.S1 != 0u) {
                c.A0 = 27u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149202392u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149219468u);
                // Writing parameter 256 sends the companion down the bit-256 branch on its first
                // frame. It also inherits this record's angle, the halfword at 36 and the word at
                // 156, and it orbits at factor 24 instead of 36.
                c.V0 = 256u;
                c.S0 = SignExtend16(c.S3);
                mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 30u);
                c.A0 = c.S0;
                mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
                Orbit(c.S1, 24u, 2149202424u, 2149202460u);
                c.V0 = mem.ReadU16(c.S2 + 36u);
                mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S2 + 156u);
                mem.WriteU32(c.S1 + 156u, c.V0);
            }
            c.S0 = SignExtend16(c.S3);
            c.A0 = c.S0;
            Orbit(c.S2, 36u, 2149202528u, 2149202564u);
            c.A0 = 4u;
            // Calls a routine through a pointer held in memory, with A0 = 4 and A1 = 1. The
            // sign-extended low half of the result is an entry index. A result of -1 means no
            // entry, and the record is destroyed.
            c.V0 = mem.ReadU32(2147745792u - 14408u);
            c.A1 = 1u;
            c.RA = 2149202616u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A0 << 1;
            if (c.A0 == uint.MaxValue) {
                destroy = true;
                return false;
            }
            // Entries are 52 bytes each, so index 3 gives base + 156. The index is stored at 100
            // and the address at 124, which Ignite, Launch and Fade later read into A2. Bit
            // 0x800000 is also set in the flags word at 52.
            c.V0 = c.A0 * 52u;
            c.V1 = 2148007936u + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S2 + 100u, c.A0);
            mem.WriteU32(c.S2 + 124u, c.A2);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 18u;
            mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
            c.V0 = 512u;
            mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
            c.V0 = 184u;
            mem.WriteU8(c.A2 + 36u, (byte)c.V0);
            mem.WriteU8(c.A2 + 12u, (byte)c.V0);
            c.V0 = 208u;
            mem.WriteU8(c.A2 + 48u, (byte)c.V0);
            mem.WriteU8(c.A2 + 24u, (byte)c.V0);
            c.V0 = 66u;
            mem.WriteU8(c.A2 + 25u, (byte)c.V0);
            mem.WriteU8(c.A2 + 13u, (byte)c.V0);
            c.V0 = 70u;
            mem.WriteU8(c.A2 + 49u, (byte)c.V0);
            mem.WriteU8(c.A2 + 37u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36u);
            c.V1 = 8u;
            mem.WriteU16(c.A2 + 50u, (ushort)c.V1);
            // The entry's halfword at 38 gets the record's value at 36 minus one, so 0 wraps to
            // 0xFFFF in the 16-bit field.
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
            return true;
        }

        // Follows the parent from 156 at factor 36 and steps the animation table at 2149056512 +
        // 3628. When BO1_AnimateEntity returns 0, the routine at 2149225976 is called with A0 = 2.
        void Follow() {
            c.S1 = mem.ReadU32(c.S2 + 156u);
            CopyParentPosition();
            Orbit(c.S2, 36u, 2149202828u, 2149202864u);
            c.A0 = 2149056512u + 3628u;
            c.A1 = c.S2;
            c.RA = 2149202908u;
            BO1_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = 2u;
                c.RA = 2149202924u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225976u);
            }
        }

        // Runs once, and Launch follows in the same frame. It prepares the record 188 bytes
        // further on with the same call Spawn uses for its companion. It then writes that record's
        // fields: 236 is its parameter 48 (set to 1), 344 is its word 156 (this record), and 218
        // is its angle 30.
        void Ignite() {
            c.S1 = mem.ReadU32(c.S2 + 156u);
            CopyParentPosition();
            Orbit(c.S2, 36u, 2149202988u, 2149203024u);
            c.A0 = 27u;
            c.A1 = c.S2;
            c.A2 = c.S2 + 188u;
            c.RA = 2149203068u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149219468u);
            c.S0 = mem.ReadU16(c.S2 + 30u);
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 236u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 30u);
            mem.WriteU32(c.S2 + 344u, c.S2);
            c.S0 = SignExtend16(c.S0 + 1024u);
            c.A0 = c.S0;
            mem.WriteU16(c.S2 + 218u, (ushort)c.V0);
            c.RA = 2149203112u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = Scale(c.V0, 40u);
            c.V0 = mem.ReadU16(c.S2 + 2u) + c.V1;
            mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.RA = 2149203148u;
            SoTN_main.rsin(c, m);
            // Sets the speed word at 164 to 4980736 and the global word at 2149056512 + 3292 to 1.
            // Fade clears that global word just before destroying the record.
            c.A0 = 2059u;
            c.V1 = 4980736u;
            mem.WriteU32(c.S2 + 164u, c.V1);
            c.V1 = 102u;
            mem.WriteU16(c.S2 + 86u, (ushort)c.V1);
            c.V1 = 1u;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 3292u, c.V1);
            c.V1 = Scale(c.V0, 40u);
            c.V0 = mem.ReadU16(c.S2 + 6u);
            c.A2 = mem.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
            c.RA = 2149203224u;
            BO1_PlaySfxPositional(c, m);
            // Advancing state 44 by one makes sure this setup is not repeated next frame.
            c.V0 = mem.ReadU16(c.S2 + 44u) + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        }

        // Launch calls this only while byte 160 is 0. It passes the signed X, the signed Y and a
        // result buffer at SP+16, inside this function's 80-byte frame, to a routine reached
        // through a pointer in memory. Bit 0 of the first result word means a hit.
        void ProbeGround() {
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.S1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.S0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.V0 = mem.ReadU32(2147745792u - 14404u);
            c.A0 = c.S1;
            c.A1 = c.S0;
            c.RA = 2149203424u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            bool hit = (mem.ReadU32(c.SP + 16u) & 1u) != 0u;
            c.V0 = 1u;
            if (!hit) {
                return;
            }
            // On a hit, byte 160 becomes 1, so later Launch frames call SpawnDebris instead. The
            // position plus the offsets at 12430/12434 is stored at 136/138.
            mem.WriteU8(c.S2 + 160u, (byte)c.V0);
            c.V0 = c.S1 + mem.ReadU16(2147942400u + 12430u);
            mem.WriteU16(c.S2 + 136u, (ushort)c.V0);
            c.V0 = c.S0 + mem.ReadU16(2147942400u + 12434u);
            mem.WriteU16(c.S2 + 138u, (ushort)c.V0);
            // The stored Y is capped at 432: a sum of 450 or 433 is rewritten as 432, while 432
            // and below are kept.
            bool aboveFloor = (int)SignExtend16(c.V0) < 433;
            c.V0 = 432u;
            if (!aboveFloor) {
                mem.WriteU16(c.S2 + 138u, (ushort)c.V0);
            }
        }

        // Once a hit is stored, this runs on every Launch frame. Each successful allocation
        // creates id 34 from the current entity, placed at the stored point minus the offsets
        // ProbeGround added. Two Random_bo1 values masked to 0..15 are then added to its X and its
        // Y.
        void SpawnDebris() {
            c.A0 = 2148007936u - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149203532u;
            BO1_AllocEntity(c, m);
            c.S1 = c.V0;
            c.A0 = 34u;
            if (c.S1 == 0u) {
                return;
            }
            c.A1 = c.S1;
            c.RA = 2149203552u;
            BO1_CreateEntityFromCurrentEntity(c, m);
            c.V0 = mem.ReadU16(c.S2 + 136u);
            c.V1 = mem.ReadU16(2147942400u + 12430u);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 138u);
            c.V1 = mem.ReadU16(2147942400u + 12434u);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = 2149203604u;
            Random_bo1(c, m);
            c.V1 = mem.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 & 15u;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S1 + 2u, (ushort)c.V1);
            c.RA = 2149203624u;
            Random_bo1(c, m);
            // The new entity gets halfword 36 = 112 and parameter 48 = 2.
            c.V1 = 112u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V1);
            c.V1 = 2u;
            mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 & 15u;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S1 + 6u, (ushort)c.V1);
        }

        // Speed grows by 524288 per call, which is 128 after AdvanceX's shift. The record is reset
        // onto its parent each frame and then pushed out by the speed along the angle, so the
        // distance from the parent grows frame by frame.
        void Launch() {
            c.V1 = 524288u;
            c.V0 = mem.ReadU32(c.S2 + 164u);
            c.S1 = mem.ReadU32(c.S2 + 156u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 164u, c.V0);
            CopyParentPosition();
            AdvanceX(2149203308u);
            c.RA = 2149203348u;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)((int)mem.ReadU32(c.S2 + 164u) >> 12);
            MultiplySigned(c.V1, c.V0);
            c.A0 = mem.ReadU8(c.S2 + 160u);
            c.V1 = mem.ReadU32(c.S2 + 4u);
            c.V0 = c.LO + c.V1;
            mem.WriteU32(c.S2 + 4u, c.V0);
            // Byte 160 stays 0 until ProbeGround reports a hit.
            if (c.A0 == 0u) {
                ProbeGround();
            } else {
                SpawnDebris();
            }

            // Adds the offsets at 12430/12434 to the position and requires both coordinates to lie
            // in -32..544. Otherwise state 44 is advanced, and the jump table decides the next
            // handler.
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.V1 = (uint)(short)mem.ReadU16(2147942400u + 12430u);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.V0 = (uint)(short)mem.ReadU16(2147942400u + 12434u);
            c.S1 = c.A1 + c.V1;
            c.S0 = c.A0 + c.V0;
            bool onScreen = (int)c.S1 >= -32 && (int)c.S0 >= -32 && (int)c.S1 < 545 && (int)c.S0 < 545;
            if (onScreen) {
                c.V0 = 1u;
            } else {
                c.V0 = mem.ReadU16(c.S2 + 44u) + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }

            // Builds half-widths for a 12-unit strip across the direction: S1 = -Scale(sin, 12)
            // and S0 = Scale(cos, 12). A sine of 4096 gives S1 = -12.
            c.S0 = SignExtend16(mem.ReadU16(c.S2 + 30u) + 1024u);
            c.A0 = c.S0;
            c.RA = 2149203768u;
            SoTN_main.rsin(c, m);
            c.V1 = Scale(c.V0, 12u);
            c.S1 = 0u - c.V1;
            c.A0 = c.S0;
            c.RA = 2149203796u;
            SoTN_main.rcos(c, m);
            c.V1 = mem.ReadU16(c.S2 + 2u);
            c.A2 = mem.ReadU32(c.S2 + 124u);
            c.V1 = c.V1 + c.S1;
            mem.WriteU16(c.A2 + 8u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S2 + 2u) - c.S1;
            mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
            c.V1 = c.V0 * 12u;
            c.V0 = mem.ReadU16(c.S2 + 6u);
            c.S0 = (uint)((int)c.V1 >> 12);
            SpreadQuad();
        }

        // Sets 26 to 256, sets bit 0 of byte 25 and advances the state. Fade then runs in the same
        // frame.
        void StartFade() {
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = 256u;
            mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 25u) | 1u;
            c.V1 = c.V1 + 1u;
            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
            mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
        }

        // Keeps moving at the speed already in 164, without increasing it. Counts halfword 26 down
        // by 4 per call, so from StartFade's 256 it reaches 0 on the 64th call. At that point the
        // global word Ignite set is cleared and the record is destroyed.
        void Fade() {
            c.S1 = mem.ReadU32(c.S2 + 156u);
            CopyParentPosition();
            AdvanceX(2149203940u);
            c.RA = 2149203980u;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)((int)mem.ReadU32(c.S2 + 164u) >> 12);
            MultiplySigned(c.V1, c.V0);
            c.V1 = mem.ReadU16(c.S2 + 26u);
            c.A0 = mem.ReadU32(c.S2 + 4u);
            c.V1 = c.V1 - 4u;
            mem.WriteU16(c.S2 + 26u, (ushort)c.V1);
            // Only the low 16 bits of the decremented value are compared with zero.
            c.V1 = c.V1 << 16;
            c.V0 = c.LO + c.A0;
            mem.WriteU32(c.S2 + 4u, c.V0);
            if (c.V1 == 0u) {
                c.At = 2149056512u;
                mem.WriteU32(c.At + 3292u, 0u);
                destroy = true;
                return;
            }

            c.S0 = SignExtend16(mem.ReadU16(c.S2 + 30u) + 1024u);
            c.A0 = c.S0;
            c.RA = 2149204076u;
            SoTN_main.rsin(c, m);
            c.V1 = Scale(c.V0, 12u);
            c.S1 = 0u - c.V1;
            c.A0 = c.S0;
            c.RA = 2149204104u;
            SoTN_main.rcos(c, m);
            // Scales both strip half-widths by the fade: (edge × 26) >> 8. With 26 at 128 and an
            // edge of -12, the offset is -6, so the strip narrows to nothing as 26 falls.
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 26u);
            MultiplySigned(c.S1, c.A0);
            c.V1 = c.V0 * 12u;
            c.A1 = c.LO;
            c.S0 = (uint)((int)c.V1 >> 12);
            MultiplySigned(c.S0, c.A0);
            c.A2 = mem.ReadU32(c.S2 + 124u);
            c.S1 = (uint)((int)c.A1 >> 8);
            c.V0 = mem.ReadU16(c.S2 + 2u) + c.S1;
            mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2u) - c.S1;
            mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6u);
            c.V1 = c.LO;
            c.S0 = (uint)((int)c.V1 >> 8);
            SpreadQuad();
        }

        // Here S1 is 188 bytes before the parent, so position and angle come from that preceding
        // record. Fields 25 and 26 are then copied from the parent itself.
        void Trail() {
            c.S1 = mem.ReadU32(c.S2 + 156u) - 188u;
            CopyParentPosition();
            Orbit(c.S2, 36u, 2149204340u, 2149204376u);
            c.S1 = mem.ReadU32(c.S2 + 156u);
            c.V0 = mem.ReadU8(c.S1 + 25u);
            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 26u);
            mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 38u);
            c.V0 = 27u;
            c.A0 = c.S2;
            // The record is destroyed as soon as the parent's halfword at 38 is no longer 27.
            if (c.V1 != c.V0) {
                destroy = true;
                return;
            }
            // The counter at 128 rises every frame. A new entity is made only while the copied 26
            // is zero and the new counter value is a multiple of 4, so on every fourth frame.
            c.V0 = mem.ReadU16(c.S2 + 128u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            if (c.V1 != 0u) {
                return;
            }
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u) {
                return;
            }
            c.A0 = 2148007936u - 28200u;
            c.A1 = c.A0 + 12032u;
            c.RA = 2149204496u;
            BO1_AllocEntity(c, m);
            c.S1 = c.V0;
            c.A0 = 35u;
            if (c.S1 == 0u) {
                return;
            }
            // Uses the same setup call as the other companions, with id 35. The new entity's angle
            // is this record's plus 1024.
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 2149204520u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149219468u);
            c.V0 = mem.ReadU16(c.S2 + 30u) + 1024u;
            mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
        }

        // Uses substate 46. At 0 it animates with the table at 2149056512 + 3616. When
        // BO1_AnimateEntity returns 0, it sets 128 = 64 and 26 = 256, sets bit 0 of byte 25 and
        // moves to substate 1. Only substate 1 returns true and so leads the switch to Flicker;
        // other nonzero substates do nothing.
        bool Burn() {
            c.S1 = mem.ReadU32(c.S2 + 156u);
            CopyParentPosition();
            Orbit(c.S2, 24u, 2149204596u, 2149204632u);
            c.A0 = mem.ReadU16(c.S2 + 46u);
            if (c.A0 != 0u) {
                c.V0 = 1u;
                return c.A0 == c.V0;
            }
            c.A0 = 2149056512u + 3616u;
            c.A1 = c.S2;
            c.RA = 2149204704u;
            BO1_AnimateEntity(c, m);
            bool animating = c.V0 != 0u;
            c.V0 = 64u;
            if (animating) {
                return false;
            }
            c.V1 = mem.ReadU16(c.S2 + 46u);
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = 256u;
            mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 25u) | 1u;
            c.V1 = c.V1 + 1u;
            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
            mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
            return false;
        }

        // Halfword 86 alternates between 0 and 96 following bit 0 of a global word. Halfword 26
        // wobbles as 256 + (counter & 7) × 3, so a counter of 13 gives 271. Starting from Burn's
        // 64, the counter reaches 0 after 64 calls, and the record is then destroyed.
        void Flicker() {
            bool blink = (mem.ReadU32(2147745792u - 13928u) & 1u) != 0u;
            c.V0 = 96u;
            mem.WriteU16(c.S2 + 86u, blink ? (ushort)0 : (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 128u) & 7u;
            c.V1 = c.V0 * 3u;
            c.V0 = mem.ReadU16(c.S2 + 128u);
            c.V1 = c.V1 + 256u;
            mem.WriteU16(c.S2 + 26u, (ushort)c.V1);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u) {
                destroy = true;
            }
        }

        // Reads and writes the record at S1. The low nibble of parameter 48 picks a 12-byte entry
        // from the table at 2149056512 + 4044: halfwords 0 and 2 go to 84 and 90, halfword 4 plus
        // 736 goes to 22, byte 6 to 24 and word 8 to 128. The state becomes the nibble plus one.
        // For parameter 0x0312 that means entry 2, state 3 and 36 = 3, and bit 0x10 applies the
        // fixed 22/24/20 values.
        void SetupChild() {
            c.A0 = 2149056512u + 2724u;
            c.RA = 2149208540u;
            BO1_InitializeEntity(c, m);
            c.A0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = 2149056512u + 4044u;
            c.A0 = c.A0 & 15u;
            c.V1 = c.A0 * 12u + c.V0;
            c.V0 = mem.ReadU16(c.V1 + 4u) + 736u;
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 6u);
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.V1);
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2u);
            mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            c.A0 = c.A0 + 1u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
            mem.WriteU32(c.S1 + 128u, c.V0);
            c.V0 = (c.V1 & 65280u) >> 8;
            if (c.V0 != 0u) {
                mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            }
            bool tinted = (mem.ReadU16(c.S1 + 48u) & 240u) != 0u;
            c.V0 = 33183u;
            if (tinted) {
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            // Ends by handing the same S1 record to func_801A5588.
            func_801A5588(c, m);
        }

        // Uses substate 46 at S1. At 0 it stores cos and sin of the angle minus 1024, each shifted
        // left by 4 (4096 becomes 65536), in the words at 8 and 12. It then moves to substate 1
        // and calls func_801A547C. Substate 1 goes straight to func_801A547C, and any other value
        // goes to func_801A5588.
        void SteerChild(uint cosReturn, uint sinReturn) {
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 != 0u) {
                if (c.V1 == c.V0) {
                    func_801A547C(c, m);
                } else {
                    func_801A5588(c, m);
                }
                return;
            }
            c.S0 = SignExtend16(mem.ReadU16(c.S1 + 30u) - 1024u);
            c.A0 = c.S0;
            c.RA = cosReturn;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 4;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = sinReturn;
            SoTN_main.rsin(c, m);
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 << 4;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            func_801A547C(c, m);
        }

        // When bit 0 of the global word at 2149056512 + 3300 is set, no state runs this frame.
        c.V0 = mem.ReadU32(2149056512u + 3300u);
        // Opens an 80-byte frame: S0 to S3 and RA are saved at 56..72, and SP+16 serves as
        // ProbeGround's result buffer. From here on S2 holds the record for every helper.
        c.SP = c.SP - 80u;
        mem.WriteU32(c.SP + 64u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 72u, c.RA);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 60u, c.S1);
        c.V0 = c.V0 & 1u;
        mem.WriteU32(c.SP + 56u, c.S0);
        if (c.V0 == 0u) {
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V1 << 2;
            // States 33 and above run nothing. Otherwise the state times 4 indexes the handler
            // table, and any address not listed goes to the dispatcher.
            if (c.V1 < 33u) {
                c.At = 2149187584u + c.V0;
                c.V0 = mem.ReadU32(c.At + 2804u);
                switch (c.V0) {
                    case 2149202244u:
                        if (Spawn()) {
                            Follow();
                        }
                        break;
                    case 2149202772u:
                        Follow();
                        break;
                    // This state does its one-time setup and its first movement step in the same
                    // frame.
                    case 2149202932u:
                        Ignite();
                        Launch();
                        break;
                    case 2149203240u:
                        Launch();
                        break;
                    case 2149203852u:
                        StartFade();
                        Fade();
                        break;
                    case 2149203884u:
                        Fade();
                        break;
                    case 2149204280u:
                        Trail();
                        break;
                    case 2149204540u:
                        if (Burn()) {
                            Flicker();
                        }
                        break;
                    // This table target runs nothing.
                    case 2149204852u:
                        break;
                    // These three cases and the dispatcher fallback return at once, so the destroy
                    // check below never applies to them.
                    case 2149208524u:
                        SetupChild();
                        return;
                    case 2149208704u:
                        SteerChild(2149208748u, 2149208764u);
                        return;
                    case 2149208788u:
                        SteerChild(2149208848u, 2149208864u);
                        return;
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // This is the one destroy point for Spawn, Fade, Trail and Flicker.
                if (destroy) {
                    c.A0 = c.S2;
                    c.RA = 2149204852u;
                    DestroyEntity_bo1(c, m);
                }
            }
        }
        // Restores the saved registers and releases the frame. The guarded case and states 33 and
        // above also reach this point.
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }
}
