/*
 * Runs one frame of an entity whose record address arrives in A0 and stays in S2 for every helper
 * below. A seven-entry address table indexed by the step at +44 picks a state handler; a shared
 * block then animates two linked textured primitives and moves the entity with them.
 * CorpseweedInit allocates the primitives and stores the first one's address at +124; the second
 * is reached through the word at offset 0 of the first. In each primitive, the halfwords at 8, 20,
 * 32 and 44 start from the entity's +2 value and those at 10, 22, 34 and 46 start from its +6
 * value. Handlers use +46 as a sub-step and +128 as a frame timer, and return true when the caller
 * should bump +46.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rno0 {

    /// <summary>
    /// Expects the entity address in A0. It reserves a 160-byte stack frame and saves RA, S0, S1
    /// and S2 there, so the helpers can use those registers freely and CorpseweedDeath can use
    /// SP+16 as scratch space.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityCorpseweed(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.SP -= 160;
        ram.WriteU32(c.SP + 152, c.S2);
        c.S2 = c.A0;
        ram.WriteU32(c.SP + 156, c.RA);
        ram.WriteU32(c.SP + 148, c.S1);
        ram.WriteU32(c.SP + 144, c.S0);
        // When bit 256 of the flags word at +52 is set and the step at +44 is still below 6,
        // func_801BB37C is called with 6 first. The step is read again afterwards, so any change
        // that call makes takes effect this frame.
        c.V0 = ram.ReadU32(c.S2 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S2 + 44);
            c.V0 = c.V0 < 6 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 6;
                c.RA = 2149346740U;
                func_801BB37C(c, m);
            }
        }

        bool destroy = false;
        // A step of 7 or more runs no handler and goes straight to the shared animation code.
        c.V1 = ram.ReadU16(c.S2 + 44);
        c.V0 = c.V1 < 7 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // The handler address is the word at 2149253120 + 23880 + step × 4; for step 3 that is
            // base + 23892.
            c.At = 2149253120U;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At + 23880);
            uint target = c.V0;
            bool advance = false;
            switch (target) {
                case 2149346784U:
                    // The init case runs the sprout handler in the same frame once allocation
                    // succeeds. If allocation fails, the entity is destroyed without running the
                    // shared code.
                    if (CorpseweedInit(c, m, ram)) {
                        advance = CorpseweedSprout(c, m, ram);
                    } else {
                        destroy = true;
                    }
                    break;
                case 2149347340U:
                    advance = CorpseweedSprout(c, m, ram);
                    break;
                case 2149347556U:
                    advance = CorpseweedUnfold(c, m, ram);
                    break;
                case 2149348244U:
                    CorpseweedOpen(c, m, ram);
                    break;
                case 2149348296U:
                    CorpseweedIdle(c, m, ram);
                    break;
                case 2149348432U:
                    CorpseweedAttack(c, m, ram);
                    break;
                case 2149348784U:
                    advance = CorpseweedDeath(c, m, ram);
                    break;
                default:
                    // Any other table address goes through Dispatcher.Call, and the method returns
                    // at once without the shared code below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // A true result adds one to the sub-step at +46. CorpseweedSprout also bumps +46
            // itself, so +46 can move twice in one frame.
            if (advance) {
                c.V0 = ram.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
        }

        if (!destroy) {
            // The signed halfword at +144 is a pulse timer that CorpseweedIdle sets to 32. While
            // it counts down, +146 climbs for 16 frames (new timer values 31 to 16, bit 16 set)
            // and falls for 16 (15 to 0), so 8 goes to 24 and back to 8. Once the timer is 0, +146
            // is rewritten to 8 every frame.
            c.V0 = (uint)(short)ram.ReadU16(c.S2 + 144);
            if (c.V0 == 0) {
                c.V1 = c.V0;
                c.V0 = 8U;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                ram.WriteU16(c.S2 + 144, (ushort)c.V0);
                c.V0 = c.V0 & 16;
                if (c.V0 != 0) {
                    c.V0 = ram.ReadU16(c.S2 + 146);
                    c.V0 = c.V0 + 1;
                } else {
                    c.V0 = ram.ReadU16(c.S2 + 146);
                    c.V0 = c.V0 - 1;
                }
            }
            ram.WriteU16(c.S2 + 146, (ushort)c.V0);

            // While byte +132 is nonzero (set by CorpseweedSprout), the first primitive sways. The
            // angle at +136 advances 256 per frame, and rcos, with 4096 as one, gives a shift of
            // cos × 2 / 4096, from −2 to 2.
            c.V0 = ram.ReadU8(c.S2 + 132);
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S2 + 136);
                c.S0 = ram.ReadU32(c.S2 + 124);
                c.V0 = c.V0 + 256;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                ram.WriteU16(c.S2 + 136, (ushort)c.V0);
                c.RA = 2149349608U;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 1;
                c.V1 = (uint)(short)ram.ReadU16(c.S0 + 32);
                c.A0 = (uint)(short)ram.ReadU16(c.S0 + 44);
                c.A1 = (uint)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.A0;
                // Adding the sign bit before shifting makes the midpoint of +32 and +44 round
                // toward zero: −3 and 0 give −1, not −2.
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.S1 = (uint)((int)c.V1 >> 1);
                // Offsets 8 and 20 are placed 12 either side of the midpoint plus the shift, so
                // they stay 24 apart while they slide.
                c.V0 = c.A1 - 12;
                c.V0 = c.S1 + c.V0;
                ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = c.A1 + 12;
                c.V0 = c.S1 + c.V0;
                ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                // The angle at +138 advances 512 per frame, and rsin × 4 / 4096 gives −4 to 4.
                // Offsets 10 and 22 become the +34 value minus 40, plus and minus that swing, so
                // one rises while the other falls.
                c.V0 = ram.ReadU16(c.S2 + 138);
                c.V0 = c.V0 + 512;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                ram.WriteU16(c.S2 + 138, (ushort)c.V0);
                c.RA = 2149349692U;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 2;
                c.A0 = (uint)((int)c.V0 >> 12);
                c.S1 = (uint)(short)ram.ReadU16(c.S0 + 34);
                c.V0 = c.A0 - 40;
                c.V0 = c.S1 + c.V0;
                ram.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V0 = c.A0 + 40;
                c.V0 = c.S1 - c.V0;
                ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            }

            // While byte +133 is nonzero (set by CorpseweedAlign), the second primitive sways by
            // an amount scaled by the pulse value at +146.
            c.V0 = ram.ReadU8(c.S2 + 133);
            if (c.V0 != 0) {
                c.S0 = ram.ReadU32(c.S2 + 124);
                c.V0 = ram.ReadU16(c.S2 + 140);
                c.S1 = (uint)(short)ram.ReadU16(c.S2 + 146);
                c.V0 = c.V0 + 56;
                c.A0 = c.V0 << 16;
                c.S0 = ram.ReadU32(c.S0);
                c.A0 = (uint)((int)c.A0 >> 16);
                ram.WriteU16(c.S2 + 140, (ushort)c.V0);
                c.RA = 2149349780U;
                SoTN_main.rsin(c, m);
                // The 64-bit product is kept in HI and LO, but only LO >> 12 is used. With +146 at
                // 8 and rsin at 4096, the shift is 8; with 24 it is 24.
                long product = (long)(int)c.S1 * (int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 32);
                c.V1 = (uint)(short)ram.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.S1 = (uint)((int)c.V0 >> 1);
                c.V1 = ram.ReadU16(c.S2 + 20);
                c.V0 = c.LO;
                c.A1 = (uint)((int)c.V0 >> 12);
                // The halfword at +20 decides which of offsets 8 and 20 gets midpoint + shift − 20
                // and which gets + 20; both use the same shift.
                if (c.V1 == 0) {
                    c.V0 = c.A1 - 20;
                    c.V0 = c.S1 + c.V0;
                    ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = c.A1 + 20;
                } else {
                    c.V0 = c.A1 + 20;
                    c.V0 = c.S1 + c.V0;
                    ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = c.A1 - 20;
                }
                c.V0 = c.S1 + c.V0;
                ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                // The angle at +142 advances 100 per frame. Offsets 10 and 22 swing by up to 4, in
                // opposite directions, around the +34 value minus 112.
                c.V0 = ram.ReadU16(c.S2 + 142);
                c.V0 = c.V0 + 100;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                ram.WriteU16(c.S2 + 142, (ushort)c.V0);
                c.RA = 2149349900U;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 2;
                c.A0 = (uint)((int)c.V0 >> 12);
                c.S1 = (uint)(short)ram.ReadU16(c.S0 + 34);
                c.V0 = c.A0 - 112;
                c.V0 = c.S1 + c.V0;
                ram.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V0 = c.A0 + 112;
                c.V0 = c.S1 - c.V0;
                ram.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S2 + 20);
                // The entity's own +2 and +6 are then set 12 from the second primitive's offset 8
                // and 10 values, on the side chosen by +20, so the entity follows the swaying
                // shape.
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 8);
                if (ram.ReadU16(c.S2 + 20) != 0) {
                    c.A1 = c.V0 + 12;
                } else {
                    c.A1 = c.V0 - 12;
                }
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 10);
                ram.WriteU16(c.S2 + 2, (ushort)c.A1);
                c.A0 = c.V0 + 12;
                ram.WriteU16(c.S2 + 6, (ushort)c.A0);
            }

            // The halfword 150 bytes below this entity's address must equal 39, or the entity is
            // destroyed. That address and the word CorpseweedDeath writes at −136 lie exactly 188
            // bytes below this entity's +38 and +52.
            c.V1 = ram.ReadU16(c.S2 - 150);
            c.V0 = 39U;
            destroy = c.V1 != c.V0;
        }

        // Destruction happens before the saved registers are restored, with the entity passed in
        // A0.
        if (destroy) {
            c.A0 = c.S2;
            c.RA = 2149350016U;
            DestroyEntity_rno0(c, m);
        }

        // Restores the registers saved at entry and releases the 160-byte frame.
        c.RA = ram.ReadU32(c.SP + 156);
        c.S2 = ram.ReadU32(c.SP + 152);
        c.S1 = ram.ReadU32(c.SP + 148);
        c.S0 = ram.ReadU32(c.SP + 144);
        c.SP += 160;
    }

    // Returns false when no primitives could be allocated and the entity must be destroyed.
    private static bool CorpseweedInit(CpuContext c, IMemory m, PSMemory ram) {
        // RNO0_InitializeEntity gets a fixed base plus 2832. S1 is set to 2, the value later
        // stored in +16 and in each primitive's +50.
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 2832U;
        c.S1 = 2U;
        c.RA = 2149346800U;
        RNO0_InitializeEntity(c, m);
        c.A0 = 4U;
        c.V0 = 9U;
        ram.WriteU16(c.S2 + 18, (ushort)c.V0);
        c.V0 = 3U;
        ram.WriteU8(c.S2 + 25, (byte)c.V0);
        c.V0 = 8U;
        ram.WriteU16(c.S2 + 86, (ushort)0);
        ram.WriteU16(c.S2 + 16, (ushort)c.S1);
        ram.WriteU16(c.S2 + 28, (ushort)0);
        ram.WriteU16(c.S2 + 26, (ushort)0);
        ram.WriteU16(c.S2 + 60, (ushort)0);
        // +146 starts at 8, the value the pulse logic in the main method returns to.
        ram.WriteU16(c.S2 + 146, (ushort)c.V0);
        c.V0 = 2147745792U;
        // The allocator is called through the function pointer stored at 2147745792 − 14408, with
        // 4 and 2. Its result is sign-extended from 16 bits, and −1 means failure, which makes the
        // caller destroy the entity.
        c.V0 = ram.ReadU32(c.V0 - 14408U);
        c.A1 = 2U;
        c.RA = 2149346868U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            return false;
        }
        // The index becomes an address via index × 52, built as 2i + i = 3i, × 4 = 12i, + i = 13i,
        // × 4 = 52i. Index 3 gives 156 added to 2148007936 + 28652.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.S0 = c.V0 + c.V1;
        c.V1 = 8388608U;
        c.T0 = 20U;
        c.A3 = 537U;
        c.V0 = ram.ReadU32(c.S2 + 52);
        c.A2 = 24U;
        // The index is kept at +100 and the address at +124, and bit 8388608 is set in the flags
        // at +52.
        ram.WriteU32(c.S2 + 100, c.A0);
        ram.WriteU32(c.S2 + 124, c.S0);
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S2 + 52, c.V0);
        c.V0 = 40U;
        // In the first primitive, the byte and halfword fields at 12 to 14, 24 to 26, 36, 37, 48
        // and 49 get fixed values. All four coordinate pairs collapse onto the entity's +2/+6
        // point, and the sprout grows them from there.
        ram.WriteU8(c.S0 + 25, (byte)c.V0);
        ram.WriteU8(c.S0 + 13, (byte)c.V0);
        c.V0 = 80U;
        ram.WriteU16(c.S0 + 26, (ushort)c.T0);
        ram.WriteU16(c.S0 + 14, (ushort)c.A3);
        ram.WriteU8(c.S0 + 36, (byte)0);
        ram.WriteU8(c.S0 + 12, (byte)0);
        ram.WriteU8(c.S0 + 48, (byte)c.A2);
        ram.WriteU8(c.S0 + 24, (byte)c.A2);
        ram.WriteU8(c.S0 + 49, (byte)c.V0);
        ram.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = ram.ReadU16(c.S2 + 2);
        ram.WriteU16(c.S0 + 44, (ushort)c.V0);
        ram.WriteU16(c.S0 + 32, (ushort)c.V0);
        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        ram.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V1 = ram.ReadU16(c.S2 + 6);
        c.V0 = 128U;
        // Bytes 4, 5 and 6 are set to 128, then the whole word at 4 is copied to 16, 28 and 40,
        // which carries byte 7 along too.
        ram.WriteU8(c.S0 + 6, (byte)c.V0);
        ram.WriteU8(c.S0 + 5, (byte)c.V0);
        ram.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = ram.ReadU32(c.S0 + 4);
        c.A0 = ram.ReadU32(c.S0 + 4);
        c.A1 = ram.ReadU32(c.S0 + 4);
        ram.WriteU16(c.S0 + 46, (ushort)c.V1);
        ram.WriteU16(c.S0 + 34, (ushort)c.V1);
        ram.WriteU16(c.S0 + 22, (ushort)c.V1);
        ram.WriteU16(c.S0 + 10, (ushort)c.V1);
        ram.WriteU32(c.S0 + 16, c.V0);
        ram.WriteU32(c.S0 + 28, c.A0);
        ram.WriteU32(c.S0 + 40, c.A1);
        c.V0 = ram.ReadU16(c.S2 + 36);
        c.V0 = c.V0 - 1U;
        // The first primitive's +38 gets the entity's +36 minus 1; the second primitive later gets
        // minus 2.
        ram.WriteU16(c.S0 + 38, (ushort)c.V0);
        ram.WriteU16(c.S0 + 50, (ushort)c.S1);
        // The second primitive is found through the word at offset 0 of the first, and S0 switches
        // to it.
        c.S0 = ram.ReadU32(c.S0);
        c.V0 = 64U;
        ram.WriteU8(c.S0 + 36, (byte)c.V0);
        ram.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = 112U;
        ram.WriteU16(c.S0 + 26, (ushort)c.T0);
        ram.WriteU16(c.S0 + 14, (ushort)c.A3);
        ram.WriteU8(c.S0 + 48, (byte)c.A2);
        ram.WriteU8(c.S0 + 24, (byte)c.A2);
        ram.WriteU8(c.S0 + 25, (byte)0);
        ram.WriteU8(c.S0 + 13, (byte)0);
        ram.WriteU8(c.S0 + 49, (byte)c.V0);
        ram.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = ram.ReadU16(c.S2 + 2);
        ram.WriteU16(c.S0 + 44, (ushort)c.V0);
        ram.WriteU16(c.S0 + 32, (ushort)c.V0);
        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        ram.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S2 + 6);
        ram.WriteU16(c.S0 + 46, (ushort)c.V0);
        ram.WriteU16(c.S0 + 34, (ushort)c.V0);
        ram.WriteU16(c.S0 + 22, (ushort)c.V0);
        ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S2 + 20);
        // Unlike the first primitive, offsets 32 and 44 here start 20 either side of +2. Offset 32
        // gets −20 when +20 is nonzero and +20 when it is zero.
        if (c.V0 != 0U) {
            c.V0 = ram.ReadU16(c.S2 + 2);
            c.V0 = c.V0 - 20U;
            ram.WriteU16(c.S0 + 32, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S2 + 2);
            c.V0 = c.V0 + 20U;
        } else {
            c.V0 = ram.ReadU16(c.S2 + 2);
            c.V0 = c.V0 + 20U;
            ram.WriteU16(c.S0 + 32, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S2 + 2);
            c.V0 = c.V0 - 20U;
        }
        ram.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.V0 = 128U;
        ram.WriteU8(c.S0 + 6, (byte)c.V0);
        ram.WriteU8(c.S0 + 5, (byte)c.V0);
        ram.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = ram.ReadU32(c.S0 + 4);
        c.V1 = ram.ReadU32(c.S0 + 4);
        c.A0 = ram.ReadU32(c.S0 + 4);
        ram.WriteU32(c.S0 + 16, c.V0);
        ram.WriteU32(c.S0 + 28, c.V1);
        ram.WriteU32(c.S0 + 40, c.A0);
        c.V0 = ram.ReadU16(c.S2 + 36);
        c.V1 = 2U;
        ram.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.V0 = c.V0 - 2U;
        ram.WriteU16(c.S0 + 38, (ushort)c.V0);
        return true;
    }

    // Each state handler returns true when the sub-step counter must advance.
    private static bool CorpseweedSprout(CpuContext c, IMemory m, PSMemory ram) {
        // Works on the first primitive. Sub-step 0 widens and raises it, sub-step 1 only raises
        // it, and sub-step 2 sets byte +132 to start the sway and calls func_801BB37C with 2. Any
        // later sub-step does nothing.
        c.V0 = 1U;
        c.V1 = ram.ReadU16(c.S2 + 46);
        c.S0 = ram.ReadU32(c.S2 + 124);
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 2U;
                if (c.V1 == c.V0) {
                    c.V0 = 1U;
                    ram.WriteU8(c.S2 + 132, (byte)c.V0);
                    c.A0 = 2U;
                    c.RA = 2149347548U;
                    func_801BB37C(c, m);
                    return false;
                }
                c.V0 = 1U;
                return false;
            }
            if (c.V1 != 0) {
                return false;
            }
            // In sub-step 0, offsets 32 and 8 drop by one and 44 and 20 rise by one each frame, so
            // the width grows by 2. When +44 − +8 reaches 24, 12 frames from a point, +46 is
            // bumped here directly.
            c.V0 = ram.ReadU16(c.S0 + 32);
            c.V1 = ram.ReadU16(c.S0 + 44);
            c.V0 = c.V0 - 1U;
            c.V1 = c.V1 + 1U;
            ram.WriteU16(c.S0 + 32, (ushort)c.V0);
            ram.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = c.V1;
            c.V1 = c.V1 << 16;
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 8);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.A1 = c.V1 - c.V0;
            c.V0 = (int)c.A1 < 24 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = ram.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1U;
                ram.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
        }
        // Offsets 22 and 10 drop by one per frame. Once the +34 value exceeds them by 40, after 40
        // frames, true is returned so +46 reaches 2.
        c.V0 = ram.ReadU16(c.S0 + 22);
        c.A0 = (uint)(short)ram.ReadU16(c.S0 + 34);
        c.V0 = c.V0 - 1U;
        c.V1 = c.V0 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.A0 = c.A0 - c.V1;
        ram.WriteU16(c.S0 + 22, (ushort)c.V0);
        ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = (int)c.A0 < 40 ? 1u : 0u;
        return c.V0 == 0;
    }

    private static bool CorpseweedUnfold(CpuContext c, IMemory m, PSMemory ram) {
        // Works on the second primitive. Sub-step 0 spreads it, 1 lifts it, 2 runs
        // CorpseweedStretch and 3 runs CorpseweedAlign; later sub-steps do nothing.
        c.V0 = 1U;
        c.S0 = ram.ReadU32(c.S2 + 124);
        c.V1 = ram.ReadU16(c.S2 + 46);
        c.S0 = ram.ReadU32(c.S0);
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 2U;
                if (c.V1 == c.V0) {
                    c.V0 = 3U;
                    return CorpseweedStretch(c, ram);
                }
                c.V0 = 3U;
                if (c.V1 != c.V0) {
                    return false;
                }
                CorpseweedAlign(c, m, ram);
                return false;
            }
            if (c.V1 != 0) {
                return false;
            }
            // Offsets 10 and 22 drop by 2 per frame. Offset 8 steps one per frame, opposite to
            // offset 20, until it is 10 from the entity's +2. Offset 20 steps the other way, and
            // true comes once it is 16 away: after 16 frames, when 10 and 22 have dropped by 32.
            c.V0 = ram.ReadU16(c.S0 + 10);
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 8);
            c.V0 = c.V0 - 2U;
            ram.WriteU16(c.S0 + 10, (ushort)c.V0);
            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S2 + 2);
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 < 0) {
                c.A1 = 0u - c.A1;
            }
            c.V0 = (int)c.A1 < 10 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = c.V1 - 1U;
                } else {
                    c.V0 = c.V1 + 1U;
                }
                ram.WriteU16(c.S0 + 8, (ushort)c.V0);
            }
            c.V0 = ram.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S0 + 20);
                c.V0 = c.V0 + 1U;
            } else {
                c.V0 = ram.ReadU16(c.S0 + 20);
                c.V0 = c.V0 - 1U;
            }
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S2 + 2);
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 20);
            c.A1 = c.V0 - c.V1;
            if ((int)c.A1 < 0) {
                c.A1 = 0u - c.A1;
            }
            c.V0 = (int)c.A1 < 16 ? 1u : 0u;
            return c.V0 == 0;
        }
        // In sub-step 1, the lead value (offset 10 when +20 is nonzero, otherwise 22) drops by one
        // per frame. The other value follows only while the lead is less than 89 from the +34
        // value, and true comes when the difference reaches 112.
        c.V0 = ram.ReadU16(c.S2 + 20);
        if (c.V0 != 0) {
            c.V1 = ram.ReadU16(c.S0 + 10);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 1U;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.A0 - c.V0;
            c.V0 = (int)c.A0 < 89 ? 1u : 0u;
            ram.WriteU16(c.S0 + 10, (ushort)c.V1);
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S0 + 22);
                c.V0 = c.V0 - 1U;
                ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
        } else {
            c.V1 = ram.ReadU16(c.S0 + 22);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 1U;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.A0 - c.V0;
            c.V0 = (int)c.A0 < 89 ? 1u : 0u;
            ram.WriteU16(c.S0 + 22, (ushort)c.V1);
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S0 + 10);
                c.V0 = c.V0 - 1U;
                ram.WriteU16(c.S0 + 10, (ushort)c.V0);
            }
        }
        c.V0 = (int)c.A0 < 112 ? 1u : 0u;
        return c.V0 == 0;
    }

    private static bool CorpseweedStretch(CpuContext c, PSMemory ram) {
        // Continues the value that stopped following in sub-step 1, dropping it by one per frame
        // and measuring it against offset 46. True comes once the difference reaches 112.
        c.V0 = ram.ReadU16(c.S2 + 20);
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S0 + 22);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 46);
            c.V0 = c.V0 - 1U;
            c.V1 = c.V0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.A0 = c.A0 - c.V1;
            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
        } else {
            c.V0 = ram.ReadU16(c.S0 + 10);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 46);
            c.V0 = c.V0 - 1U;
            c.V1 = c.V0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.A0 = c.A0 - c.V1;
            ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        }
        c.V0 = (int)c.A0 < 112 ? 1u : 0u;
        return c.V0 == 0;
    }

    private static void CorpseweedAlign(CpuContext c, IMemory m, PSMemory ram) {
        // Steps offsets 8 and 20 one per frame in opposite directions, set by +20, until each is
        // at least 20 from the entity's +2. A0 counts how many already are. Only when both are in
        // the same frame does it set byte +133, set +60 to 3 and call func_801BB37C with 3; it
        // never asks the caller to bump +46.
        c.V1 = (uint)(short)ram.ReadU16(c.S0 + 8);
        c.V0 = (uint)(short)ram.ReadU16(c.S2 + 2);
        c.A1 = c.V1 - c.V0;
        if ((int)c.A1 < 0) {
            c.A1 = 0u - c.A1;
        }
        c.V0 = (int)c.A1 < 20 ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = 1U;
        } else {
            c.A0 = 0U;
            c.V0 = ram.ReadU16(c.S2 + 20);
            if (c.V0 == 0) {
                c.V0 = c.V1 + 1U;
            } else {
                c.V0 = c.V1 - 1U;
            }
            ram.WriteU16(c.S0 + 8, (ushort)c.V0);
        }

        c.V0 = (uint)(short)ram.ReadU16(c.S2 + 2);
        c.V1 = (uint)(short)ram.ReadU16(c.S0 + 20);
        c.A1 = c.V0 - c.V1;
        if ((int)c.A1 < 0) {
            c.A1 = 0u - c.A1;
        }
        c.V0 = (int)c.A1 < 20 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S2 + 20);
            if (c.V0 == 0) {
                c.V0 = c.V1 - 1U;
            } else {
                c.V0 = c.V1 + 1U;
            }
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        } else {
            c.A0 = c.A0 + 1U;
        }

        c.V0 = 2U;
        if (c.A0 != c.V0) {
            c.A0 = 3U;
            return;
        }
        c.A0 = 3U;
        c.V0 = 1U;
        ram.WriteU8(c.S2 + 133, (byte)c.V0);
        c.V0 = 3U;
        ram.WriteU16(c.S2 + 60, (ushort)c.V0);
        c.RA = 2149348236U;
        func_801BB37C(c, m);
    }

    private static void CorpseweedOpen(CpuContext c, IMemory m, PSMemory ram) {
        // +86 is set to 19 on every call. While the signed +26 is below 256, +28 grows by 8 and is
        // copied to +26. Both start at 0 in CorpseweedInit, so the 33rd call sees 256, clears byte
        // +25 and calls func_801BB37C with 4.
        c.V0 = (uint)(short)ram.ReadU16(c.S2 + 26);
        c.V1 = 19U;
        c.V0 = (int)c.V0 < 256 ? 1u : 0u;
        ram.WriteU16(c.S2 + 86, (ushort)c.V1);
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S2 + 28);
            c.V0 = c.V0 + 8U;
            ram.WriteU16(c.S2 + 28, (ushort)c.V0);
            ram.WriteU16(c.S2 + 26, (ushort)c.V0);
            return;
        }
        ram.WriteU8(c.S2 + 25, (byte)0);
        c.A0 = 4U;
        c.RA = 2149348776U;
        func_801BB37C(c, m);
    }

    private static void CorpseweedIdle(CpuContext c, IMemory m, PSMemory ram) {
        // On the first call (+46 is 0), the timer at +128 is set to 128 and the sub-step moves to
        // 1, so this setup runs once.
        c.V0 = ram.ReadU16(c.S2 + 46);
        c.V1 = 128U;
        if (c.V0 == 0) {
            c.V0 = ram.ReadU16(c.S2 + 46);
            ram.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1U;
            ram.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        c.V0 = ram.ReadU16(c.S2 + 128);
        c.V1 = 19U;
        ram.WriteU16(c.S2 + 86, (ushort)c.V1);
        // Only the low 16 bits of the decremented timer are tested. At zero, bit 0 of
        // RNO0_GetSideToPlayer's result is compared with +20: a mismatch restarts the timer at 32,
        // a match calls func_801BB37C with 5. The first check comes after 128 frames, then every
        // 32.
        c.V0 = c.V0 - 1U;
        ram.WriteU16(c.S2 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0) {
            c.RA = 2149348368U;
            RNO0_GetSideToPlayer(c, m);
            c.V1 = ram.ReadU16(c.S2 + 20);
            c.V0 = c.V0 & 1U;
            if (c.V0 != c.V1) {
                c.V0 = 32U;
                ram.WriteU16(c.S2 + 128, (ushort)c.V0);
            } else {
                c.V0 = 32U;
                c.A0 = 5U;
                c.RA = 2149348392U;
                func_801BB37C(c, m);
            }
        }
        // Whenever bit 2 of byte +72 is set, the pulse timer at +144 is reloaded to 32, restarting
        // the 32-frame swing of +146.
        c.V0 = ram.ReadU8(c.S2 + 72);
        c.V0 = c.V0 & 2U;
        if (c.V0 == 0) {
            c.V0 = 32U;
        } else {
            c.V0 = 32U;
            ram.WriteU16(c.S2 + 144, (ushort)c.V0);
        }
    }

    private static void CorpseweedAttack(CpuContext c, IMemory m, PSMemory ram) {
        // Sub-step 0 loads the timer with 32, sets +46 to 1 and joins sub-step 1. Sub-step 1 calls
        // the routine at 2149296236 with a fixed address and the entity each frame, then calls
        // func_801BB39C with 2 when the timer hits zero: 32 frames, counting the first.
        c.V1 = ram.ReadU16(c.S2 + 46);
        c.V0 = 1U;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 2U;
                if (c.V1 == c.V0) {
                    c.V0 = 3U;
                    // Sub-step 2 spits, with CorpseweedSpit reloading the timer to 16 and moving
                    // to 3, then shares sub-step 3's countdown. That countdown calls func_801BB37C
                    // with 4 at zero: 16 frames, counting the spit frame.
                    CorpseweedSpit(c, m, ram);
                } else {
                    c.V0 = 3U;
                    if (c.V1 != c.V0) {
                        return;
                    }
                }
                c.V0 = ram.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 1U;
                ram.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                    c.A0 = 4U;
                    c.RA = 2149348776U;
                    func_801BB37C(c, m);
                }
                return;
            }
            if (c.V1 != 0) {
                return;
            }
            c.V0 = ram.ReadU16(c.S2 + 46);
            c.V1 = 32U;
            ram.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1U;
            ram.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 7700U;
        c.A1 = c.S2;
        c.RA = 2149348536U;
        Dispatcher.Call(c, m, 2149296236U);
        c.V0 = ram.ReadU16(c.S2 + 128);
        c.V0 = c.V0 - 1U;
        ram.WriteU16(c.S2 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            return;
        }
        c.A0 = 2U;
        c.RA = 2149348572U;
        func_801BB39C(c, m);
    }

    private static void CorpseweedSpit(CpuContext c, IMemory m, PSMemory ram) {
        // Sets +86 to 21 and asks RNO0_AllocEntity for an entity, passing two addresses 6016
        // apart. The timer and sub-step update at the end runs even when no entity is returned.
        c.V0 = 21U;
        ram.WriteU16(c.S2 + 86, (ushort)c.V0);
        c.A0 = 2148007936U;
        c.A0 = c.A0 - 22184U;
        c.A1 = c.A0 + 6016U;
        c.RA = 2149348604U;
        RNO0_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0) {
            // With a new entity, it plays positional sound 1805 and builds the entity from this
            // one with 41. The new entity gets +36 one higher than this one's, +6 plus 13, the
            // same +20, and +2 moved by 4 (minus when +20 is nonzero).
            c.A0 = 1805U;
            c.RA = 2149348624U;
            RNO0_PlaySfxPositional(c, m);
            c.A0 = 41U;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149348640U;
            RNO0_CreateEntityFromEntity(c, m);
            c.V0 = ram.ReadU16(c.S2 + 36);
            c.V0 = c.V0 + 1U;
            ram.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 6);
            c.V1 = ram.ReadU16(c.S2 + 20);
            c.V0 = c.V0 + 13U;
            ram.WriteU16(c.S0 + 6, (ushort)c.V0);
            ram.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V0 = ram.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 4U;
            } else {
                c.V0 = ram.ReadU16(c.S0 + 2);
                c.V0 = c.V0 + 4U;
            }
            ram.WriteU16(c.S0 + 2, (ushort)c.V0);
        }
        c.V0 = ram.ReadU16(c.S2 + 46);
        c.V1 = 16U;
        ram.WriteU16(c.S2 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1U;
        ram.WriteU16(c.S2 + 46, (ushort)c.V0);
    }

    private static bool CorpseweedDeath(CpuContext c, IMemory m, PSMemory ram) {
        // Sub-step 0 clears bytes +132 and +133, which stops both sways, zeroes +60, sets byte +25
        // to 4 and moves to sub-step 1 in the same call. Sub-step 1 runs the code below every
        // frame; sub-step 2 runs CorpseweedFadeOut.
        c.V1 = ram.ReadU16(c.S2 + 46);
        c.V0 = 1U;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 2U;
                if (c.V1 == c.V0) {
                    CorpseweedFadeOut(c, m, ram);
                }
                return false;
            }
            if (c.V1 != 0) {
                return false;
            }
            c.V0 = ram.ReadU16(c.S2 + 46);
            c.V1 = 4U;
            ram.WriteU8(c.S2 + 132, (byte)0);
            ram.WriteU8(c.S2 + 133, (byte)0);
            ram.WriteU16(c.S2 + 60, (ushort)0);
            ram.WriteU8(c.S2 + 25, (byte)c.V1);
            c.V0 = c.V0 + 1U;
            ram.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        c.RA = 2149348884U;
        func_801BAAF0(c, m);
        // SP+16 is scratch inside the main method's frame, passed as A2 with the entity's +2 and
        // its +6 plus 8. The routine is called through the pointer at 2147745792 − 14404, and the
        // frame ends here unless bit 0 of the first word written there is set.
        c.A2 = c.SP + 16;
        c.A3 = 0U;
        c.A1 = (uint)(short)ram.ReadU16(c.S2 + 6);
        c.A0 = (uint)(short)ram.ReadU16(c.S2 + 2);
        // Each frame, the word at +12 grows by 6144 and +30 grows by 32.
        c.V0 = ram.ReadU32(c.S2 + 12);
        c.V1 = ram.ReadU16(c.S2 + 30);
        c.V0 = c.V0 + 6144U;
        c.V1 = c.V1 + 32U;
        ram.WriteU32(c.S2 + 12, c.V0);
        ram.WriteU16(c.S2 + 30, (ushort)c.V1);
        c.V0 = 2147745792U;
        c.V0 = ram.ReadU32(c.V0 - 14404U);
        c.A1 = c.A1 + 8U;
        c.RA = 2149348944U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1U;
        if (c.V0 == 0) {
            return false;
        }
        c.V0 = 2147745792U;
        c.V0 = ram.ReadU32(c.V0 - 14372U);
        c.A0 = 1667U;
        c.RA = 2149348984U;
        Dispatcher.Call(c, m, c.V0);
        // Once bit 0 is set, the pointer at −14372 is called with 1667 and +6 gains the halfword
        // at SP+40, 24 bytes into the same buffer. A new entity is built with 2 and given +48 = 1.
        // Bit 256 is set at −136, +86 is zeroed, sound 1650 plays, and true moves to sub-step 2.
        c.A0 = 2148007936U;
        c.A0 = c.A0 - 10152U;
        c.V0 = ram.ReadU16(c.S2 + 6);
        c.V1 = ram.ReadU16(c.SP + 40);
        c.A1 = c.A0 + 6016U;
        c.V0 = c.V0 + c.V1;
        ram.WriteU16(c.S2 + 6, (ushort)c.V0);
        c.RA = 2149349016U;
        RNO0_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 2U;
        if (c.S0 != 0) {
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149349040U;
            RNO0_CreateEntityFromEntity(c, m);
            c.V0 = 1U;
            ram.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        c.V0 = ram.ReadU32(c.S2 - 136);
        c.A0 = 1650U;
        ram.WriteU16(c.S2 + 86, (ushort)0);
        c.V0 = c.V0 | 256U;
        ram.WriteU32(c.S2 - 136, c.V0);
        c.RA = 2149349072U;
        RNO0_PlaySfxPositional(c, m);
        return true;
    }

    private static void CorpseweedFadeOut(CpuContext c, IMemory m, PSMemory ram) {
        // +128 counts up each frame. On odd values, the first primitive gets bit 4 in +50, offsets
        // 8 and 20 close in, 10 and 22 rise toward 34 and 46, and RNO0_PrimDecreaseBrightness runs
        // with 3, so this primitive changes every other frame.
        c.V0 = ram.ReadU16(c.S2 + 128);
        c.S0 = ram.ReadU32(c.S2 + 124);
        c.V0 = c.V0 + 1U;
        ram.WriteU16(c.S2 + 128, (ushort)c.V0);
        c.V0 = c.V0 & 1U;
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S0 + 50);
            c.V0 = c.V0 | 4U;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            CloseGap(c, ram, 8, 20);
            RaiseToward(c, ram, 10, 34);
            RaiseToward(c, ram, 22, 46);
            c.A0 = c.S0;
            c.A1 = 3U;
            c.RA = 2149349244U;
            RNO0_PrimDecreaseBrightness(c, m);
        }
        // The second primitive changes every frame. It gets the same bit 4, has 8 and 20 close in
        // with their order set by +20, and takes the same rises. Bytes 37 and 49 count down to 0,
        // since adding 255 wraps to −1. Then RNO0_PrimDecreaseBrightness runs with 1.
        c.S0 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 4U;
        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S2 + 20);
        if (c.V0 != 0) {
            CloseGap(c, ram, 8, 20);
        } else {
            CloseGap(c, ram, 20, 8);
        }
        RaiseToward(c, ram, 10, 34);
        RaiseToward(c, ram, 22, 46);
        c.V0 = ram.ReadU8(c.S0 + 37);
        if (c.V0 != 0) {
            c.V0 = ram.ReadU8(c.S0 + 37);
            c.V0 = c.V0 + 255U;
            ram.WriteU8(c.S0 + 37, (byte)c.V0);
        }
        c.V0 = ram.ReadU8(c.S0 + 49);
        c.A0 = c.S0;
        if (c.V0 != 0) {
            c.V0 = ram.ReadU8(c.S0 + 49);
            c.V0 = c.V0 + 255U;
            ram.WriteU8(c.S0 + 49, (byte)c.V0);
        }
        c.A1 = 1U;
        c.RA = 2149349496U;
        RNO0_PrimDecreaseBrightness(c, m);
    }

    // Moves the lower coordinate up and the higher one down by one while they have not met.
    private static void CloseGap(CpuContext c, PSMemory ram, uint lowOffset, uint highOffset) {
        // Works on the primitive in S0 and compares signed values. Values 5 and 6 become 6 and 5
        // in one call, after which it stops, so the two can cross by one.
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + lowOffset);
        c.V1 = (uint)(short)ram.ReadU16(c.S0 + highOffset);
        c.A0 = c.V0;
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        c.V1 = c.A0 + 1U;
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S0 + highOffset);
            ram.WriteU16(c.S0 + lowOffset, (ushort)c.V1);
            c.V0 = c.V0 - 1U;
            ram.WriteU16(c.S0 + highOffset, (ushort)c.V0);
        }
    }

    // Raises a coordinate by one while it is below its limit.
    private static void RaiseToward(CpuContext c, PSMemory ram, uint offset, uint limitOffset) {
        // Works on the primitive in S0. The value stops exactly at the limit, so 30 toward 32
        // takes two calls.
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + offset);
        c.V1 = (uint)(short)ram.ReadU16(c.S0 + limitOffset);
        c.A0 = c.V0;
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        bool below = c.V0 != 0;
        c.V0 = c.A0 + 1U;
        if (below) {
            ram.WriteU16(c.S0 + offset, (ushort)c.V0);
        }
    }
}
