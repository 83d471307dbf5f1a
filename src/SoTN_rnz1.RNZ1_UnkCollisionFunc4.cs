/*
 * Routines that read and write entity records in PlayStation memory through a CpuContext register
 * set, taking arguments in A0 to A2 and saving and restoring their saved registers on a stack
 * frame at c.SP. RNZ1_UnkCollisionFunc4 moves the object found at a fixed pointer, probes twice
 * through a function pointer held at a fixed address, changes that object's fields at offsets 0,
 * 4, 8 and 12 from the results, and returns a packed code in V0. RNZ1_EntityIntenseExplosion and
 * RNZ1_InitializeUnkEntity run a setup path while the halfword at +44 is zero and an update path
 * otherwise, and call DestroyEntity_rnz1 once their end condition holds. RNZ1_MakeEntityFromId
 * fills a target entity from an id table and a source entity, and RNZ1_MakeExplosions allocates up
 * to six entities that share one random pair of settings.
 */
#pragma warning disable CS0162

namespace Recompiled {
    public static partial class SoTN_rnz1 {
////RNZ1_UnkCollisionFunc4
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RNZ1_UnkCollisionFunc4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    // The cast gives access to PSMemory's read and write methods; an IMemory of any other type
    // makes it throw InvalidCastException.
    ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)m;

    // Loads the object pointer from the fixed address into V0, copies its word at +8 into +12 and
    // clears +8; V0 keeps the pointer and V1 the moved value.
    void TransferVelocityXToY() {
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 + 4294951864u);
        c.V1 = memory.ReadU32(c.V0 + 8);
        memory.WriteU32(c.V0 + 8, 0);
        memory.WriteU32(c.V0 + 12, c.V1);
    }

    // Expects V1 to hold the object pointer and V0 the value; clears +8 and stores the
    // two's-complement negation of V0 at +12, so V0 = 5 stores 0xFFFFFFFB, which is -5.
    void StoreNegatedAsVelocityY() {
        memory.WriteU32(c.V1 + 8, 0);
        c.V0 = 0u - c.V0;
        memory.WriteU32(c.V1 + 12, c.V0);
    }

    // Loads the pointer into V1 and the word at +8 into V0 so that StoreNegatedAsVelocityY finds
    // its expected registers; the result is +12 = -(+8) and +8 = 0.
    void DeflectVelocityXToY() {
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32(c.V1 + 4294951864u);
        c.V0 = memory.ReadU32(c.V1 + 8);
        StoreNegatedAsVelocityY();
    }

    // Mirror of TransferVelocityXToY: the word at +12 moves to +8 and +12 is cleared.
    void TransferVelocityYToX() {
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 + 4294951864u);
        c.V1 = memory.ReadU32(c.V0 + 12);
        memory.WriteU32(c.V0 + 12, 0);
        memory.WriteU32(c.V0 + 8, c.V1);
    }

    // Same register contract as StoreNegatedAsVelocityY with the offsets swapped: clears +12 and
    // stores -V0 at +8.
    void StoreNegatedAsVelocityX() {
        memory.WriteU32(c.V1 + 12, 0);
        c.V0 = 0u - c.V0;
        memory.WriteU32(c.V1 + 8, c.V0);
    }

    // Loads the pointer and the word at +12, then hands them to StoreNegatedAsVelocityX, leaving
    // +8 = -(+12) and +12 = 0.
    void DeflectVelocityYToX() {
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32(c.V1 + 4294951864u);
        c.V0 = memory.ReadU32(c.V1 + 12);
        StoreNegatedAsVelocityX();
    }

    // The 0x58-byte frame keeps the saved registers at 0x38 to 0x50, and its low part from SP+16
    // upward is the result buffer whose address goes to both probe calls in A2.
    c.SP = c.SP - 0x58;
    memory.WriteU32(c.SP + 0x38, c.S0);
    // A0 is copied into S0 before the call below, because after it S0 is the only copy used to
    // choose the branch.
    c.S0 = c.A0;
    memory.WriteU32(c.SP + 0x50, c.RA);
    memory.WriteU32(c.SP + 0x4C, c.S5);
    memory.WriteU32(c.SP + 0x48, c.S4);
    memory.WriteU32(c.SP + 0x44, c.S3);
    memory.WriteU32(c.SP + 0x40, c.S2);
    memory.WriteU32(c.SP + 0x3C, c.S1);
    c.RA = 0x801B4A28;
    // Runs with the entry A0 still in place.
    func_801B066C(c, m);
    // S2, S4 and S5 add nothing to the returned code unless a branch sets them, and S1 stays 0
    // when the second probe never runs, so none of the bit tests at the end fire.
    c.S2 = 0;
    c.S4 = 0;
    c.S5 = 0;
    // Only the low two bits of the argument choose one of the four branches, so A0 = 6 runs case
    // 2; V0 = 1 serves as the comparison value for case 1.
    c.S0 = c.S0 & 0x3;
    c.V1 = c.S0 & 0xFF;
    c.V0 = 1;
    c.S1 = 0;
    c.A2 = c.SP + 16;
    // Case 0 moves the object 3 units along the halfword at +6 and probes there; cases 1, 2 and 3
    // follow the same shape with the sign or the axis changed.
    if (c.V1 == 0) {
        c.A3 = 0;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 + 4294951864u);
        // S3 keeps the address of the function-pointer slot so that the second probe in this
        // branch can read it again without reloading.
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14404u;
        // The halfword at +6 is raised by 3 and stored back, and A1 gets the 16-bit sign-extended
        // copy: 65534 + 3 = 65537 stores 1 and yields A1 = 1. A0 is the signed halfword at +2.
        c.A1 = (uint)memory.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)memory.ReadU16(c.V0 + 2);
        c.A1 = c.A1 + 3;
        memory.WriteU16(c.V0 + 6, (ushort)(c.A1));
        c.A1 = c.A1 << 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B4AB8;
        // Calls the address read from the slot with A0 and A1 as the position, A2 as the buffer
        // and A3 = 0; the word at SP+16 is then read as the result.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        // A zero first result takes this path, which sets the 128 part of the returned code;
        // otherwise a second probe runs.
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            c.A0 = 2147942400u;
            c.A0 = memory.ReadU32(c.A0 + 4294951864u);
            c.S2 = 128;
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = memory.ReadU32(c.A0 + 8u);
            c.A1 = memory.ReadU32(c.A0 + 8u);
            // The new word at +0 is +0 minus +8, computed before the sign test, so it uses the
            // value of +8 from before any negation.
            c.V0 = c.V0 - c.V1;
            // A non-positive word at +8 is negated and gives S0 = 2, a positive one gives S0 = 3;
            // for example, -4 becomes 4 with code 2.
            if ((int)c.A1 <= 0) {
                memory.WriteU32(c.A0, c.V0);
                c.S0 = 2;
                c.V0 = 0u - c.A1;
                memory.WriteU32(c.A0 + 8u, c.V0);
            } else {
                memory.WriteU32(c.A0, c.V0);
                c.S0 = 3;
            }
            TransferVelocityXToY();
        } else {
            // Second probe: S1 keeps the low halfword of the first result for the bit tests at the
            // end, and +6 advances by the halfword at SP+40, while the probe itself uses that
            // position minus 4.
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 + 4294951864u);
            c.S1 = (uint)memory.ReadU16(c.SP + 16);
            c.V1 = (uint)memory.ReadU16(c.SP + 40);
            c.A1 = (uint)memory.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)memory.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + c.V1;
            memory.WriteU16(c.V0 + 6, (ushort)(c.A1));
            c.A1 = c.A1 - 4u;
            c.A1 = c.A1 << 16;
            c.V0 = memory.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B4B04;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            // Only bit 0x2 of the second result makes a change here, and it sets the 64 part of
            // the code.
            c.V0 = c.V0 & 0x2;
            if (c.V0 != 0) {
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 + 4294951864u);
                c.V0 = memory.ReadU32(c.V1 + 8);
                c.S2 = 64;
                // A non-positive word at +8 gives S0 = 3, is negated, and then DeflectVelocityXToY
                // stores the negation of that new value at +12; a positive one gives S0 = 2 and
                // goes directly to +12 as -(+8).
                if ((int)c.V0 <= 0) {
                    c.S0 = 3;
                    c.V0 = 0u - c.V0;
                    memory.WriteU32(c.V1 + 8, c.V0);
                    DeflectVelocityXToY();
                } else {
                    c.S0 = 2;
                    StoreNegatedAsVelocityY();
                }
            }
        }
    } else if (c.V1 == c.V0) {
        // Case 1: the same steps as case 0, but +6 is lowered by 3 and the second probe uses the
        // halfword at SP+48 and an offset of +4.
        c.A3 = 0;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 + 4294951864u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14404u;
        c.A1 = (uint)memory.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)memory.ReadU16(c.V0 + 2);
        c.A1 = c.A1 - 3u;
        memory.WriteU16(c.V0 + 6, (ushort)(c.A1));
        c.A1 = c.A1 << 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B4BC4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            c.A0 = 2147942400u;
            c.A0 = memory.ReadU32(c.A0 + 4294951864u);
            c.S2 = 128;
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = memory.ReadU32(c.A0 + 8u);
            c.A1 = memory.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                memory.WriteU32(c.A0, c.V0);
                c.S0 = 2;
                c.V0 = 0u - c.A1;
                memory.WriteU32(c.A0 + 8u, c.V0);
            } else {
                memory.WriteU32(c.A0, c.V0);
                c.S0 = 3;
            }
            // Unlike case 0, this path stores the negation of the current word at +8 at +12, not
            // the word itself.
            DeflectVelocityXToY();
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 + 4294951864u);
            c.S1 = (uint)memory.ReadU16(c.SP + 16);
            c.V1 = (uint)memory.ReadU16(c.SP + 48);
            c.A1 = (uint)memory.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)memory.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + c.V1;
            memory.WriteU16(c.V0 + 6, (ushort)(c.A1));
            c.A1 = c.A1 + 4;
            c.A1 = c.A1 << 16;
            c.V0 = memory.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B4C10;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x2;
            if (c.V0 != 0) {
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 + 4294951864u);
                c.V0 = memory.ReadU32(c.V1 + 8);
                c.S2 = 64;
                if ((int)c.V0 <= 0) {
                    c.S0 = 3;
                    c.V0 = 0u - c.V0;
                    memory.WriteU32(c.V1 + 8, c.V0);
                } else {
                    c.S0 = 2;
                }
                // Here the word at +8, after any negation, moves to +12 unchanged.
                TransferVelocityXToY();
            }
        }
    } else if (c.V1 == 2) {
        // Case 2 moves along the halfword at +2, passed in A0, while +6 stays fixed in A1; it
        // works on the words at +4 and +12, tests bit 0x1 and sets codes 0 or 1.
        c.A3 = 0;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 + 4294951864u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14404u;
        c.A0 = (uint)memory.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.V0 + 6);
        c.A0 = c.A0 + 3;
        memory.WriteU16(c.V0 + 2, (ushort)(c.A0));
        c.A0 = c.A0 << 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801B4D04;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            c.A0 = 2147942400u;
            c.A0 = memory.ReadU32(c.A0 + 4294951864u);
            c.S2 = 128;
            c.V0 = memory.ReadU32(c.A0 + 4);
            c.V1 = memory.ReadU32(c.A0 + 12);
            c.A1 = memory.ReadU32(c.A0 + 12);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                memory.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 0;
                c.V0 = 0u - c.A1;
                memory.WriteU32(c.A0 + 12u, c.V0);
            } else {
                memory.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1;
            }
            TransferVelocityYToX();
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 + 4294951864u);
            c.S1 = (uint)memory.ReadU16(c.SP + 16);
            // The step for the second probe comes from the halfword at SP+36, and the probe uses
            // the new position minus 4.
            c.V1 = (uint)memory.ReadU16(c.SP + 36);
            c.A0 = (uint)memory.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)memory.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            memory.WriteU16(c.V0 + 2, (ushort)(c.A0));
            c.A0 = c.A0 - 4u;
            c.A0 = c.A0 << 16;
            c.V0 = memory.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801B4D50;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0) {
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 + 4294951864u);
                c.V0 = memory.ReadU32(c.V1 + 12);
                c.S2 = 64;
                if ((int)c.V0 <= 0) {
                    c.S0 = 1;
                    c.V0 = 0u - c.V0;
                    memory.WriteU32(c.V1 + 12, c.V0);
                    DeflectVelocityYToX();
                } else {
                    c.S0 = 0;
                    StoreNegatedAsVelocityX();
                }
            }
        }
    } else if (c.V1 == 3) {
        // Case 3 is case 2 with +2 lowered by 3, the step taken from SP+44, a +4 probe offset and
        // a direct move from +12 to +8.
        c.A3 = 0;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 + 4294951864u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14404u;
        c.A0 = (uint)memory.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.V0 + 6);
        c.A0 = c.A0 - 3u;
        memory.WriteU16(c.V0 + 2, (ushort)(c.A0));
        c.A0 = c.A0 << 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801B4E0C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            c.A0 = 2147942400u;
            c.A0 = memory.ReadU32(c.A0 + 4294951864u);
            c.S2 = 128;
            c.V0 = memory.ReadU32(c.A0 + 4);
            c.V1 = memory.ReadU32(c.A0 + 12);
            c.A1 = memory.ReadU32(c.A0 + 12);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                memory.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 0;
                c.V0 = 0u - c.A1;
                memory.WriteU32(c.A0 + 12u, c.V0);
            } else {
                memory.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1;
            }
            DeflectVelocityYToX();
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 + 4294951864u);
            c.S1 = (uint)memory.ReadU16(c.SP + 16);
            c.V1 = (uint)memory.ReadU16(c.SP + 44);
            c.A0 = (uint)memory.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)memory.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            memory.WriteU16(c.V0 + 2, (ushort)(c.A0));
            c.A0 = c.A0 + 4;
            c.A0 = c.A0 << 16;
            c.V0 = memory.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801B4E58;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0) {
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 + 4294951864u);
                c.V0 = memory.ReadU32(c.V1 + 12);
                c.S2 = 64;
                if ((int)c.V0 <= 0) {
                    c.S0 = 1;
                    c.V0 = 0u - c.V0;
                    memory.WriteU32(c.V1 + 12, c.V0);
                } else {
                    c.S0 = 0;
                }
                TransferVelocityYToX();
            }
        }
    }

    // Each test checks the mask computed on the line before it, and a later set bit overrides an
    // earlier one: 0x8000, 0x1000 and 0x2000 give S4 = 4, 8 and 12, then 0x800 and 0x4000 give S5
    // = 32 and 16. For example, S1 = 0x9000 ends with S4 = 8.
    c.V0 = c.S1 & 0x8000;
    if (c.V0 == 0) {
        c.V0 = c.S1 & 0x1000;
    } else {
        c.V0 = c.S1 & 0x1000;
        c.S4 = 4;
    }
    if (c.V0 == 0) {
        c.V0 = c.S1 & 0x2000;
    } else {
        c.V0 = c.S1 & 0x2000;
        c.S4 = 8;
    }
    if (c.V0 == 0) {
        c.V0 = c.S1 & 0x800;
    } else {
        c.V0 = c.S1 & 0x800;
        c.S4 = 12;
    }
    if (c.V0 == 0) {
        c.V0 = c.S1 & 0x4000;
    } else {
        c.V0 = c.S1 & 0x4000;
        c.S5 = 32;
    }
    if (c.V0 == 0) {
        c.V0 = c.S0 + c.S2;
    } else {
        c.V0 = c.S0 + c.S2;
        c.S5 = 16;
    }
    // The return value is the low byte of S0 + S2 + S4 + S5; for example, S0 = 2, S2 = 64, S4 = 12
    // and S5 = 16 give 94.
    c.V0 = c.S4 + c.V0;
    c.S0 = c.S5 + c.V0;
    c.V0 = c.S0 & 0xFF;
    // Restores the saved registers and the frame; V0 keeps the returned code.
    c.RA = memory.ReadU32(c.SP + 80);
    c.S5 = memory.ReadU32(c.SP + 76);
    c.S4 = memory.ReadU32(c.SP + 72);
    c.S3 = memory.ReadU32(c.SP + 68);
    c.S2 = memory.ReadU32(c.SP + 64);
    c.S1 = memory.ReadU32(c.SP + 60);
    c.S0 = memory.ReadU32(c.SP + 56);
    c.SP = c.SP + 88u;
}


////RNZ1_EntityIntenseExplosion
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RNZ1_EntityIntenseExplosion(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP = c.SP - 0x18;
    memory.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    memory.WriteU32(c.SP + 0x14, c.RA);
    // A zero halfword at +44 selects the setup path; any other value runs one update step.
    c.V0 = (uint)memory.ReadU16(c.S0 + 44);
    if (c.V0 == 0) {
        // The address built here is passed to RNZ1_InitializeEntity in A0, with the entity still
        // held in S0.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2856u;
        c.RA = 0x801B4FB0;
        RNZ1_InitializeEntity(c, m);
        c.V0 = 33136;
        memory.WriteU16(c.S0 + 22, (ushort)(c.V0));
        c.V0 = 5;
        memory.WriteU16(c.S0 + 84, (ushort)(c.V0));
        c.V0 = 1;
        memory.WriteU16(c.S0 + 86, (ushort)(c.V0));
        // Bits 0xF0 of +48 switch +22 to 33173 and byte +24 from 48 to 16. Its high byte, when
        // non-zero, replaces +36, which then gains 8 in every case, so +48 = 0x0310 sets +36 to
        // 11.
        c.V0 = (uint)memory.ReadU16(c.S0 + 48);
        c.V1 = 48;
        c.V0 = c.V0 & 0xF0;
        if (c.V0 == 0) {
            memory.WriteU8(c.S0 + 24, (byte)(c.V1));
        } else {
            memory.WriteU8(c.S0 + 24, (byte)(c.V1));
            c.V0 = 33173;
            memory.WriteU16(c.S0 + 22, (ushort)(c.V0));
            c.V0 = 16;
            memory.WriteU8(c.S0 + 24, (byte)(c.V0));
        }
        c.V0 = (uint)memory.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 0xFF00;
        if (c.V0 == 0) {
            c.V0 = c.V0 >> 8;
        } else {
            c.V0 = c.V0 >> 8;
            memory.WriteU16(c.S0 + 36, (ushort)(c.V0));
        }
        c.V0 = (uint)memory.ReadU16(c.S0 + 36);
        c.V0 = c.V0 + 8;
        memory.WriteU16(c.S0 + 36, (ushort)(c.V0));
    } else {
        // The halfword at +82 counts update calls, and the word at +4 falls by 16384 on each one.
        c.V0 = (uint)memory.ReadU16(c.S0 + 82);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S0 + 82, (ushort)(c.V0));
        c.V0 = memory.ReadU32(c.S0 + 4);
        c.V1 = (uint)memory.ReadU16(c.S0 + 82);
        c.V0 = c.V0 - 16384u;
        c.V1 = c.V1 & 0x1;
        // +86 advances only when the counter becomes even, so it moves once every two calls.
        if (c.V1 != 0) {
            memory.WriteU32(c.S0 + 4, c.V0);
        } else {
            memory.WriteU32(c.S0 + 4, c.V0);
            c.V0 = (uint)memory.ReadU16(c.S0 + 86);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 86, (ushort)(c.V0));
        }
        // The signed counter is compared with 37: starting from 0, the 37th update call destroys
        // the entity.
        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 82);
        c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801B506C;
            DestroyEntity_rnz1(c, m);
        }
    }
    c.RA = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 24u;
}


////RNZ1_InitializeUnkEntity
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RNZ1_InitializeUnkEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP = c.SP - 0x18;
    memory.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    memory.WriteU32(c.SP + 0x14, c.RA);
    // The setup path runs only while +44 is zero, and it increments +44 at its end, so the next
    // call takes the update path.
    c.V0 = (uint)memory.ReadU16(c.S0 + 44);
    if (c.V0 == 0) {
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2856u;
        c.RA = 0x801B50B0;
        RNZ1_InitializeEntity(c, m);
        c.V0 = 240;
        memory.WriteU8(c.S0 + 108, (byte)(c.V0));
        c.V0 = 416;
        memory.WriteU16(c.S0 + 26, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 28, (ushort)(c.V0));
        c.V0 = 8;
        memory.WriteU16(c.S0 + 84, (ushort)(c.V0));
        c.V0 = 1;
        memory.WriteU16(c.S0 + 86, (ushort)(c.V0));
        // +36 gains 16. +22 copies the halfword at +48 when that is non-zero, or gets 33120 when
        // it is zero.
        c.V0 = (uint)memory.ReadU16(c.S0 + 36);
        c.V1 = (uint)memory.ReadU16(c.S0 + 48);
        c.V0 = c.V0 + 16;
        if (c.V1 == 0) {
            memory.WriteU16(c.S0 + 36, (ushort)(c.V0));
            c.V0 = 33120;
            memory.WriteU16(c.S0 + 22, (ushort)(c.V0));
        } else {
            memory.WriteU16(c.S0 + 36, (ushort)(c.V0));
            c.V0 = (uint)memory.ReadU16(c.S0 + 48);
            memory.WriteU16(c.S0 + 22, (ushort)(c.V0));
        }
        c.V0 = (uint)memory.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S0 + 44, (ushort)(c.V0));
    } else {
        // A0 still holds the entity pointer from entry for this call.
        c.RA = 0x801B5118;
        func_801B066C(c, m);
        // RNZ1_AnimateEntity receives the fixed address in A0 and the entity in A1; a zero result
        // in V0 sends the entity to DestroyEntity_rnz1.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7432u;
        c.A1 = c.S0;
        c.RA = 0x801B5128;
        RNZ1_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801B5138;
            DestroyEntity_rnz1(c, m);
        }
    }
    c.RA = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 24u;
}


////RNZ1_MakeEntityFromId
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RNZ1_MakeEntityFromId(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP = c.SP - 0x20;
    memory.WriteU32(c.SP + 0x18, c.S2);
    // A0 is the id, A1 the source entity and A2 the target entity; they move to S0, S2 and S1 so
    // that they survive the call below.
    c.S2 = c.A1;
    memory.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = c.A2;
    memory.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    memory.WriteU32(c.SP + 0x1C, c.RA);
    c.A0 = c.S1;
    c.RA = 0x801B5174;
    // The target is passed to DestroyEntity_rnz1 before any field is written, so every write below
    // happens after that call.
    DestroyEntity_rnz1(c, m);
    memory.WriteU16(c.S1 + 38, (ushort)(c.S0));
    // The low 16 bits of the id, times 4, index a table of words: id 3 reads the word 12 bytes
    // into the table, and that word goes to the target's +40.
    c.S0 = c.S0 & 0xFFFF;
    c.S0 = c.S0 << 2;
    c.At = 2149056512u;
    c.At = c.At + c.S0;
    c.V0 = memory.ReadU32(c.At + 2532);
    memory.WriteU32(c.S1 + 40, c.V0);
    // Copies the halfwords at +2, +6, +90, +36 and +84 from source to target, and +52 gets a fixed
    // word combined with bit 0x2000.
    c.V0 = (uint)memory.ReadU16(c.S2 + 2);
    memory.WriteU16(c.S1 + 2, (ushort)(c.V0));
    c.V0 = (uint)memory.ReadU16(c.S2 + 6);
    memory.WriteU16(c.S1 + 6, (ushort)(c.V0));
    c.V0 = (uint)memory.ReadU16(c.S2 + 90);
    memory.WriteU16(c.S1 + 90, (ushort)(c.V0));
    c.V0 = (uint)memory.ReadU16(c.S2 + 36);
    c.V1 = 3439329280u;
    memory.WriteU16(c.S1 + 36, (ushort)(c.V0));
    c.V0 = (uint)memory.ReadU16(c.S2 + 84);
    c.V1 = c.V1 | 8192;
    memory.WriteU32(c.S1 + 52, c.V1);
    memory.WriteU16(c.S1 + 84, (ushort)(c.V0));
    c.V1 = (uint)memory.ReadU16(c.S2 + 22);
    // If bit 0x8000 is set in the source's +22, the target's +22 comes from the source's +106;
    // otherwise the target gets the source's +22 as it is.
    c.V0 = c.V1 & 0x8000;
    if (c.V0 != 0) {
        c.V0 = (uint)memory.ReadU16(c.S2 + 106);
        memory.WriteU16(c.S1 + 22, (ushort)(c.V0));
    } else {
        memory.WriteU16(c.S1 + 22, (ushort)(c.V1));
    }
    c.RA = memory.ReadU32(c.SP + 28);
    c.S2 = memory.ReadU32(c.SP + 24);
    c.S1 = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 32u;
}


////RNZ1_MakeExplosions
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RNZ1_MakeExplosions(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP = c.SP - 0x30;
    memory.WriteU32(c.SP + 0x28, c.RA);
    memory.WriteU32(c.SP + 0x24, c.S5);
    memory.WriteU32(c.SP + 0x20, c.S4);
    memory.WriteU32(c.SP + 0x1C, c.S3);
    memory.WriteU32(c.SP + 0x18, c.S2);
    memory.WriteU32(c.SP + 0x14, c.S1);
    memory.WriteU32(c.SP + 0x10, c.S0);
    c.RA = 0x801B5238;
    // S4 is a random value from 0 to 3, and S3 is the random low nibble times 256 minus 2048, from
    // -2048 for 0 up to 1792 for 15; all six spawned entities share both values.
    Random_rnz1(c, m);
    c.S4 = c.V0 & 0x3;
    c.RA = 0x801B5240;
    Random_rnz1(c, m);
    c.V0 = c.V0 & 0xF;
    c.V0 = c.V0 << 8;
    c.S3 = c.V0 - 2048;
    c.S1 = 0;
    // S2 and S2 + 6016 are the two arguments passed to RNZ1_AllocEntity on every pass.
    c.S2 = 2148007936u;
    c.S2 = c.S2 - 10152;
    c.S5 = 6;
    c.A0 = c.S2;

    // Exactly six passes run; a pass whose allocation returns zero skips the setup but still
    // counts, so fewer than six entities can result.
    while (true) {
        // Polls interrupts on every pass.
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = c.S2 + 6016;
        c.RA = 0x801B5268;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            // The new entity is built by RNZ1_CreateEntityFromEntity from the object at the fixed
            // pointer, with A0 = 2.
            c.A1 = 2147942400u;
            c.A1 = memory.ReadU32(c.A1 + 4294951864u);
            c.A2 = c.S0;
            c.RA = 0x801B5284;
            RNZ1_CreateEntityFromEntity(c, m);
            // Byte +133 gets 6 minus the pass index, from 6 on the first pass down to 1 on the
            // last.
            c.V0 = c.S5 - c.S1;
            memory.WriteU8(c.S0 + 133, (byte)(c.V0));
            memory.WriteU16(c.S0 + 128, (ushort)(c.S3));
            memory.WriteU8(c.S0 + 132, (byte)(c.S4));
        }
        c.S1 = c.S1 + 1;
        c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
        if (c.V0 == 0) break;

        // A0 is set to S2 again before the next allocation, because the calls in the loop body use
        // A0 for other values.
        c.A0 = c.S2;
    }

    c.A0 = c.S2;
    c.RA = memory.ReadU32(c.SP + 40);
    c.S5 = memory.ReadU32(c.SP + 36);
    c.S4 = memory.ReadU32(c.SP + 32);
    c.S3 = memory.ReadU32(c.SP + 28);
    c.S2 = memory.ReadU32(c.SP + 24);
    c.S1 = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 0x30u;
}
    }
}
