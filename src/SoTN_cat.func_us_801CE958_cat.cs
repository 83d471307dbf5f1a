/*
 * Updates three kinds of entity record in emulated memory on each call, each addressed by the
 * pointer passed in A0, through CpuContext registers and PSMemory reads and writes.
 * EntityThornweed_cat is the main state machine. It picks a step from the 16-bit field at offset
 * 44 through a jump table. When it dies, or when a countdown ends, it spawns another entity
 * through AllocEntity_cat and destroys itself. func_us_801CEA2C_cat follows the block 188 bytes
 * before its own, which is the address EntityThornweed_cat passes as S1 + 188 to a Call.
 * func_us_801CE958_cat initializes, animates and moves an entity, and the three func_801D5A*
 * methods repeat EntityThornweed_cat's closing tails.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {

public static partial class SoTN_cat {

// Function: func_us_801CE958
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801CE958_cat(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;

    // -0x20
    c.SP = c.SP - 32;
    // Saves S1, RA and S0 at frame offsets 20, 24 and 16. The epilogue reloads them from the same
    // slots, so the two must change together.
    mem.WriteU32(c.SP + 20, c.S1);
    // S1 keeps the entity pointer because A0 is overwritten before every call below.
    c.S1 = c.A0;
    mem.WriteU32(c.SP + 24, c.RA);
    mem.WriteU32(c.SP + 16, c.S0);
    c.V0 = mem.ReadU32(c.S1 + 52);
    // Tests bit 8 (value 256) of the 32-bit flag word at offset 52.
    c.V0 = c.V0 & 256;
    if (c.V0 != 0) {
        // When entity is dying...
        c.A0 = 2148007936;
        // AllocEntity_cat receives two addresses 6016 bytes apart.
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149406128;
        AllocEntity_cat(c, m);
        c.S0 = c.V0;
        // If no slot is returned, nothing changes and this entity stays alive, so the same branch
        // runs again on the next call while the bit stays set.
        if (c.S0 != 0) {
            c.A0 = c.S0;
            c.RA = 2149406148;
            // The new slot goes through DestroyEntity_cat before the Call with A0 = 2 receives it
            // in A2. Its field at 48 is then zeroed, the field EntityThornweed_cat uses to choose
            // its variant tables.
            DestroyEntity_cat(c, m);
            c.A0 = 2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149406164;
            Call(c, m, 2149309840);
            mem.WriteU16(c.S0 + 48, 0);
            c.A0 = c.S1;
            c.RA = 2149406176;
            // This entity is destroyed only after a spawn has succeeded.
            DestroyEntity_cat(c, m);
        }
    } else {
        c.V0 = mem.ReadU16(c.S1 + 44);
        if (c.V0 != 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 10460;
            c.A1 = c.S1;
            c.RA = 2149406216;
            AnimateEntity_cat(c, m);
            c.RA = 2149406224;
            MoveEntity_cat(c, m);
            c.V0 = mem.ReadU32(c.S1 + 12);
            // Adds 8192 to the 32-bit value at offset 12 on every call with a nonzero step. The
            // sum wraps as an unsigned value.
            c.V0 = c.V0 + 8192;
            mem.WriteU32(c.S1 + 12, c.V0);
        } else {
            // Step 0 only runs initialization.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 4824;
            c.RA = 2149406260;
            InitializeEntity_cat(c, m);
        }
    }
    c.RA = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    // +0x20
    c.SP = c.SP + 32;
}

// Function: func_us_801CEA2C
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801CEA2C_cat(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;

    // -0x18
    c.SP = c.SP - 24;
    // Uses a 24-byte frame with S0 at 16 and RA at 20.
    mem.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 20, c.RA);
    c.V0 = mem.ReadU16(c.S0 + 44);
    // On the first call it initializes and writes 1 to the fields at 60, 64 and 66.
    if (c.V0 == 0) {
        c.A0 = 2149056512;
        c.A0 = c.A0 + 4428;
        c.RA = 2149406332;
        InitializeEntity_cat(c, m);
        c.V0 = 1;
        mem.WriteU16(c.S0 + 60, (ushort)c.V0);
        mem.WriteU16(c.S0 + 64, (ushort)c.V0);
        mem.WriteU16(c.S0 + 66, (ushort)c.V0);
    }
    // S0 - 102 equals A1 + 86, with A1 = S0 - 188. This reads the low byte of the field
    // EntityThornweed_cat writes at offset 86 of the block before.
    c.A0 = mem.ReadU8(c.S0 - 102);
    c.V0 = c.A0 - 16;
    // The compare is unsigned, so only bytes 16 to 22 pass. Smaller bytes wrap to large values and
    // fail.
    c.V0 = c.V0 < 7 ? 1u : 0u;
    if (c.V0 == 0) {
        c.A1 = c.S0 - 188;
        c.A0 = 0;
    } else {
        c.A1 = c.S0 - 188;
        // A byte in range maps to index 1 to 7, and any other byte maps to 0. For example, 18
        // gives index 3.
        c.A0 = c.A0 - 15;
    }
    c.A0 = c.A0 & 255;
    // Table entries are 4 bytes holding two 16-bit values, which go to offsets 16 and 18. For
    // example, index 3 reads at base + 10620 and base + 10622.
    c.V1 = c.A0 << 2;
    c.At = 2149056512;
    c.At = c.At + c.V1;
    c.V0 = mem.ReadU16(c.At + 10608);
    mem.WriteU16(c.S0 + 16, (ushort)c.V0);
    c.At = 2149056512;
    c.At = c.At + c.V1;
    c.V0 = mem.ReadU16(c.At + 10610);
    // Index 0 writes 0 to bytes 70 and 71, and every other index writes 6.
    if (c.A0 == 0) {
        mem.WriteU16(c.S0 + 18, (ushort)c.V0);
        mem.WriteU8(c.S0 + 70, 0);
        mem.WriteU8(c.S0 + 71, 0);
    } else {
        mem.WriteU16(c.S0 + 18, (ushort)c.V0);
        c.V0 = 6;
        mem.WriteU8(c.S0 + 70, (byte)c.V0);
        mem.WriteU8(c.S0 + 71, (byte)c.V0);
    }
    // Copies the 16-bit fields at 20, 2 and 6 from the block before.
    c.V0 = mem.ReadU16(c.A1 + 20);
    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.A1 + 2);
    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.A1 + 6);
    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V1 = mem.ReadU16(c.A1 + 38);
    c.V0 = 78;
    // Destroys itself once the block before no longer holds 78 at offset 38. The copies above
    // still happen on that call.
    if (c.V1 != c.V0) {
        c.A0 = c.S0;
        c.RA = 2149406516;
        DestroyEntity_cat(c, m);
    }
    c.RA = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    // +0x18
    c.SP = c.SP + 24;
}

// Function: EntityThornweed
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityThornweed_cat(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    // 0: update hitbox, 1: store position then destroy, 2: destroy
    int tail = 0;
    // Set to false only by the death path below, which skips the step switch.
    bool dispatch = true;

    // -0x20
    c.SP = c.SP - 32;
    mem.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A0;
    mem.WriteU32(c.SP + 24, c.RA);
    mem.WriteU32(c.SP + 16, c.S0);
    c.V0 = mem.ReadU32(c.S1 + 52);
    c.V0 = c.V0 & 256;
    // Tests bit 8 of the flag word at 52, as func_us_801CE958_cat does.
    if (c.V0 != 0) { // die
        c.V0 = mem.ReadU16(c.S1 + 44);
        // Death handling runs only for steps 0 to 5. At step 6 or above, the normal step dispatch
        // continues.
        c.V0 = c.V0 < 6 ? 1u : 0u;
        if (c.V0 != 0) {
            bool stepSet = false;
            c.V0 = mem.ReadU16(c.S1 + 48);
            // When both offset 48 and byte 134 are nonzero, it calls SetStep(6) and then still
            // dispatches. The dispatch reads offset 44 afresh. Byte 134 is set to 1 by the
            // shooting case.
            if (c.V0 != 0) {
                c.V0 = mem.ReadU8(c.S1 + 134);
                if (c.V0 != 0) {
                    c.A0 = 6;
                    c.RA = 2149406636;
                    SetStep_cat(c, m);
                    stepSet = true;
                }
            }
            if (!stepSet) {
                dispatch = false;
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149406660;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                // If no slot is returned, tail 2 destroys this entity without spawning anything.
                if (c.S0 == 0) {
                    c.A0 = 2;
                    tail = 2;
                } else {
                    c.A0 = 2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149406684;
                    Call(c, m, 2149309840);
                    // V0 becomes the new entity's field at 6 minus 4. The tail writes it back into
                    // the new entity after the switch.
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU16(c.S0 + 48, 0);
                    c.V0 = c.V0 - 4;
                    tail = 1;
                }
            }
        }
    }
    if (dispatch) {
        c.V1 = mem.ReadU16(c.S1 + 44);
        // Steps 7 and above skip the switch and go to the tail 0 table update.
        c.V0 = c.V1 < 7 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            // The jump table has 4-byte entries indexed by step. Each case matches one table word.
            c.V0 = mem.ReadU32(c.At + 28068);
            switch (c.V0) {
            case 2149406744u:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 4836;
                c.RA = 2149406760;
                InitializeEntity_cat(c, m);
                c.V0 = mem.ReadU16(c.S1 + 48);
                // Writes 9 or 1 to offset 86, depending on offset 48. Offset 86 indexes the tail 0
                // lookup.
                if (c.V0 != 0) {
                    c.V0 = 9;
                } else {
                    c.V0 = 1;
                }
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                break;
            case 2149406796u:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 10640;
                c.RA = 2149406812;
                UnkCollisionFunc3_cat(c, m);
                // Only bit 0 of the UnkCollisionFunc3_cat result is tested.
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.A0 = 2;
                    c.RA = 2149406832;
                    SetStep_cat(c, m);
                }
                break;
            case 2149406840u:
                c.RA = 2149406848;
                GetDistanceToPlayerX_cat(c, m);
                // The compare is signed.
                c.V0 = (int)c.V0 < 80 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = 3;
                    c.RA = 2149406868;
                    SetStep_cat(c, m);
                }
                break;
            case 2149406876u:
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                // Picks the animation table by the field at 48, with 4 bytes per entry.
                c.A0 = mem.ReadU32(c.At + 10732);
                c.A1 = c.S1;
                c.RA = 2149406908;
                AnimateEntity_cat(c, m);
                // A zero return stores 64 at offset 128 and calls SetStep(4). A nonzero return
                // only loads V0.
                if (c.V0 != 0) {
                    c.V0 = 64;
                } else {
                    c.V0 = 64;
                    mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                    c.A0 = 4;
                    c.RA = 2149406928;
                    SetStep_cat(c, m);
                }
                break;
            case 2149406936u:
                // seed shooting step
                c.V0 = mem.ReadU16(c.S1 + 46);
                // The shot sequence runs only while the substep at 46 is zero.
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    // When offset 48 is zero, this only bumps the substep, so no shot occurs.
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        // Shifting left by 16 tests the low 16 bits. Starting from 64, the counter
                        // reaches 0 on the 64th call.
                        if (c.V0 != 0) {
                            c.A0 = 82;
                        } else {
                            c.A0 = 82;
                            c.A1 = c.S1;
                            c.V0 = mem.ReadU16(c.S1 + 46);
                            // Passes S1 + 188, the block func_us_801CEA2C_cat reads.
                            c.A2 = c.S1 + 188;
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                            c.RA = 2149407020;
                            Call(c, m, 2149309840);
                            c.RA = 2149407028;
                            GetSideToPlayer_cat(c, m);
                            c.V0 = c.V0 & 1;
                            // Stores bit 0 of GetSideToPlayer_cat at offset 208, 158 at offset 58,
                            // and 1 at byte 134.
                            mem.WriteU16(c.S1 + 208, (ushort)c.V0);
                            c.V0 = 158;
                            mem.WriteU16(c.S1 + 58, (ushort)c.V0);
                            c.V0 = 1;
                            mem.WriteU8(c.S1 + 134, (byte)c.V0);
                        }
                    } else {
                        c.V0 = mem.ReadU16(c.S1 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                    }
                }
                // Animates on every call to this case, whether or not a shot fired.
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU32(c.At + 10740);
                c.A1 = c.S1;
                c.RA = 2149407104;
                AnimateEntity_cat(c, m);
                break;
            case 2149407112u:
                c.V0 = mem.ReadU16(c.S1 + 46);
                // A zero substep triggers one-time setup. It sets counter 108 to 128, flag bits at
                // 0xF0 and 0x19, clears 0x3C and moves the substep to 1.
                if (c.V0 != 0) {
                    c.V0 = 128;
                } else {
                    c.V0 = 128;
                    c.A0 = mem.ReadU16(c.S1 + 46);
                    mem.WriteU8(c.S1 + 108, (byte)c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 0xF0);
                    c.V1 = mem.ReadU8(c.S1 + 0x19);
                    mem.WriteU16(c.S1 + 0x3C, 0);
                    c.A0 = c.A0 + 1;
                    c.V0 = c.V0 | 0x100;
                    c.V1 = c.V1 | 0x8;
                    mem.WriteU32(c.S1 + 0xF0, c.V0);
                    mem.WriteU8(c.S1 + 0x19, (byte)c.V1);
                    mem.WriteU16(c.S1 + 0x2E, (ushort)c.A0);
                }
                // Because setup and the first decrement share a call, the counter reaches 0 on the
                // 128th call.
                c.V0 = mem.ReadU8(c.S1 + 108);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S1 + 108, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0) {
                    break;
                }
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149407216;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 2;
                    tail = 2;
                    break;
                }
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149407240;
                Call(c, m, 2149309840);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = 2;
                // The new entity gets 2 at offset 48, and its field at 6 is lowered by 12.
                mem.WriteU16(c.S0 + 48, (ushort)c.V1);
                c.V0 = c.V0 - 12;
                tail = 1;
                break;
            case 2149407296u:
                break;
            default:
                // Any other table word is called as an address and the method returns at once, so
                // nothing after the switch runs.
                Call(c, m, c.V0);
                return;
            }
        }
    }
    if (tail == 1) {
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
    }
    // Tails 1 and 2 call a function pointer loaded from memory with A0 = 1681, then destroy this
    // entity.
    if (tail != 0) {
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 1681;
        c.RA = 2149407280;
        Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 2149407288;
        DestroyEntity_cat(c, m);
    } else {
        // Offset 86 is read as a signed value. For example, 9 reads byte base + 10801, and a byte
        // of 3 selects the record at base + 10760.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 10792);
        c.V1 = 2149056512;
        c.V1 = c.V1 + 10748;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        // Sign-extends the byte. For example, 0xFC becomes -4 and is stored as 0xFFFC.
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        mem.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = mem.ReadU8(c.V1 + 1);
        mem.WriteU8(c.S1 + 71, (byte)c.V0);
    }
    // Restores the registers from the slots saved in the prologue.
    c.RA = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    // +0x20
    c.SP = c.SP + 32;
}

// Function: func_801D5A18
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D5A18(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;

    // Expects EntityThornweed_cat's 32-byte frame to be live, with S1 the entity, S0 the spawned
    // entity and V0 the value for offset 6.
    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32(c.V0 - 14372);
    c.A0 = 1681;
    c.RA = 2149407280;
    Call(c, m, c.V0);
    c.A0 = c.S1;
    c.RA = 2149407288;
    DestroyEntity_cat(c, m);
    c.RA = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    // +0x20
    c.SP = c.SP + 32;
}

// Function: func_801D5A1C
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D5A1C(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;

    // Runs the tail without a spawned entity. It needs S1 and the same 32-byte frame.
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32(c.V0 - 14372);
    c.A0 = 1681;
    c.RA = 2149407280;
    Call(c, m, c.V0);
    c.A0 = c.S1;
    c.RA = 2149407288;
    DestroyEntity_cat(c, m);
    c.RA = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    // +0x20
    c.SP = c.SP + 32;
}

// Function: func_801D5A40
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D5A40(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;

    // Runs the same two-level table update as tail 0. It needs S1 and the 32-byte frame already in
    // place.
    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
    c.At = 2149056512;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU8(c.At + 10792);
    c.V1 = 2149056512;
    c.V1 = c.V1 + 10748;
    c.V0 = c.V0 << 2;
    c.V1 = c.V0 + c.V1;
    c.V0 = mem.ReadU8(c.V1);
    c.V1 = c.V1 + 1;
    c.V0 = c.V0 << 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    mem.WriteU16(c.S1 + 16, (ushort)c.V0);
    c.V0 = mem.ReadU8(c.V1);
    c.V1 = c.V1 + 1;
    c.V0 = c.V0 << 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    mem.WriteU16(c.S1 + 18, (ushort)c.V0);
    c.V0 = mem.ReadU8(c.V1);
    mem.WriteU8(c.S1 + 70, (byte)c.V0);
    c.V0 = mem.ReadU8(c.V1 + 1);
    mem.WriteU8(c.S1 + 71, (byte)c.V0);
    c.RA = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    // +0x20
    c.SP = c.SP + 32;
}

}

}
