/*
 * Per-frame update routines for two entities and a quad-projection helper, written against a CPU
 * register context and emulated memory. Each method saves the callee-saved registers it uses in a
 * stack frame, works on fields at fixed offsets from the record whose address arrives in A0, and
 * restores the registers before returning. EntityWhiteDragonFlameBreath and EntityStoneSkull
 * branch on the halfword at +44 and initialize on 0. They then animate and move the entity through
 * the shared *_rare helpers. The flame breath also calls func_us_801B6578, which repositions it
 * relative to the record referenced by its +124 word. UnkPrimHelper_rare builds a rotation and
 * translation matrix with libgte-style calls, projects four rectangle corners through the GTE, and
 * stores their screen coordinates in the record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rare
{
    /// <summary>
    /// Places the entity from A0 relative to the record linked by its +124 word. The linked
    /// record's +130 byte and the constant 96 go to SetEntityVelocityFromAngle_rare. The entity's
    /// +8 and +12 words, read after that call returns, are added to the linked record's +0 and +4
    /// words and stored as the entity's +0 and +4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B6578(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The 32-byte frame holds S0, S1 and RA; S1 and S0 carry the entity and the linked record
        // across the calls, which depend on callees leaving S registers intact.
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = mem.ReadU32(c.S1 + 124);
        c.A0 = mem.ReadU8(c.S0 + 130);
        c.A1 = 96;
        c.RA = 0x801B65A0;
        SetEntityVelocityFromAngle_rare(c, m);
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V1 = mem.ReadU32(c.S1 + 8);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1 + 0, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 4);
        c.V1 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1 + 4, c.V0);
        // This halfword sits 4468 bytes before the linked record's address, not inside it; only
        // the value 5 leads to the call at 0x801A9F58 with the entity in A0.
        c.V1 = mem.ReadU16(c.S0 - 4468);
        c.V0 = 5;
        if (c.V1 == c.V0) {
            c.A0 = c.S1;
            c.RA = 0x801B65E0;
            Dispatcher.Call(c, m, 0x801A9F58);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    /// <summary>
    /// Per-frame handler chosen by the halfword at +44: 0 initializes, 1 follows the linked record
    /// while a countdown in the +128 word runs, and 2 animates, moves and grows the value in +26
    /// and +28. Any other value only restores registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWhiteDragonFlameBreath(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 2) ? 1U : 0U;
            c.V0 = mem.ReadU16(c.S0 + 48);
            // V1 still holds 1 here, so this compares the +48 halfword with 1 and animates with
            // the table at 0x80180000+7120 only on a match.
            if (c.V0 == c.V1) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7120;
                c.A1 = c.S0;
                c.RA = 0x801B66B0;
                AnimateEntity_rare(c, m);
            }
            // The +128 word counts down from the 40 set during initialization. When it reaches
            // zero, the zero is still stored, the step becomes 2, and +60, +132 and +25 are reset.
            // +36 gets the global halfword at 0x80090000+29704 minus 12, so 100 gives 88.
            c.V0 = mem.ReadU32(c.S0 + 128);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0) {
                mem.WriteU32(c.S0 + 128, c.V0);
            } else {
                mem.WriteU32(c.S0 + 128, c.V0);
                c.A0 = 2;
                c.RA = 0x801B66CC;
                SetStep_rare(c, m);
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 29704);
                c.V1 = 1;
                mem.WriteU16(c.S0 + 60, (ushort)(c.V1));
                c.V1 = 3;
                mem.WriteU16(c.S0 + 132, 0);
                mem.WriteU8(c.S0 + 25, (byte)(c.V1));
                c.V0 = c.V0 - 12;
                mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
            }
            // Runs after any step change, so on the frame the countdown expires the entity is
            // still repositioned relative to the linked record.
            c.A0 = c.S0;
            c.RA = 0x801B66F8;
            func_us_801B6578(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0x80;
            // Only with bit 0x80 of +48 set; the unsigned test sends counters below 16 to clear
            // +86 and the rest to the extra animated move below.
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S0 + 128);
                c.V0 = (c.V0 < 16) ? 1U : 0U;
                if (c.V0 != 0) {
                    mem.WriteU16(c.S0 + 86, (ushort)(0));
                } else {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 7120;
                    c.A1 = c.S0;
                    c.RA = 0x801B6738;
                    AnimateEntity_rare(c, m);
                    // The angle is ((counter + 65520) << 21) >> 16, shifted arithmetically. For
                    // counters 16 through 1039 this equals (counter − 16) × 32. For example,
                    // counter 20 gives 65540, whose low 11 bits are 4, so the angle is 128.
                    c.V0 = 65520;
                    c.A1 = mem.ReadU16(c.S0 + 128);
                    // S1 and S2 keep the current +8 and +12 words so the velocity set below is
                    // used for this one MoveEntity_rare call and then written back.
                    c.S1 = mem.ReadU32(c.S0 + 8);
                    c.S2 = mem.ReadU32(c.S0 + 12);
                    c.A1 = c.A1 + c.V0;
                    // The low 7 bits of the +48 byte index a byte table at 0x80180000+7060 that
                    // supplies the first argument.
                    c.V0 = mem.ReadU8(c.S0 + 48);
                    c.A1 = c.A1 << 21;
                    c.V0 = c.V0 & 0x7F;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.A0 = mem.ReadU8(c.At + 7060);
                    c.A1 = (uint)((int)(c.A1) >> 16);
                    c.RA = 0x801B676C;
                    SetEntityVelocityFromAngle_rare(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    // A zero halfword at +20 negates the +8 word before the move.
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU32(c.S0 + 8);
                        c.V0 = 0 - c.V0;
                        mem.WriteU32(c.S0 + 8, c.V0);
                    }
                    c.RA = 0x801B6794;
                    MoveEntity_rare(c, m);
                    mem.WriteU32(c.S0 + 8, c.S1);
                    mem.WriteU32(c.S0 + 12, c.S2);
                }
            }
        } else {
            c.V0 = (c.V1 < 2) ? 1U : 0U;
            if (c.V0 != 0) {
                // Step 0 calls InitializeEntity_rare with the data at 0x80180000+2032 and sets +24
                // to 48, clears +60 and increments +36. It then sets velocity from the linked
                // record's +130 byte with 96, and sets the countdown in +128 to 40.
                if (c.V1 == 0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 2032;
                    c.RA = 0x801B665C;
                    InitializeEntity_rare(c, m);
                    c.V0 = 48;
                    mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 36);
                    // The +124 word is read only after InitializeEntity_rare has returned.
                    c.V1 = mem.ReadU32(c.S0 + 124);
                    mem.WriteU16(c.S0 + 60, 0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
                    c.A0 = mem.ReadU8(c.V1 + 130);
                    c.A1 = 96;
                    c.RA = 0x801B6684;
                    SetEntityVelocityFromAngle_rare(c, m);
                    c.V0 = 40;
                    mem.WriteU32(c.S0 + 128, c.V0);
                }
            } else {
                c.V0 = 2;
                // Step 2 animates with the table at 0x80180000+7076 every frame; V0 tested next is
                // AnimateEntity_rare's return value, and zero triggers the call at 0x801A9F58 with
                // the entity.
                if (c.V1 == c.V0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 7076;
                    c.A1 = c.S0;
                    c.RA = 0x801B67B0;
                    AnimateEntity_rare(c, m);
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                        c.RA = 0x801B67C0;
                        Dispatcher.Call(c, m, 0x801A9F58);
                    }
                    c.RA = 0x801B67C8;
                    MoveEntity_rare(c, m);
                    // Signed compare: +86 values of 7 or more clear +60; negative values leave it
                    // alone.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 86);
                    c.V0 = ((int)c.V0 < 7) ? 1U : 0U;
                    if (c.V0 == 0) {
                        mem.WriteU16(c.S0 + 60, (ushort)(0));
                    }
                    // +26 and +28 both get the +132 halfword × 32. +132 is then incremented, and
                    // its pre-increment value goes to the +71 byte. With +132 = 3, +26 and +28
                    // become 96, +132 becomes 4 and +71 becomes 3. Because step 1 leaves +132 at
                    // 0, the value grows by 32 each frame.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 132);
                    c.V1 = c.V0 << 5;
                    c.V0 = mem.ReadU16(c.S0 + 132);
                    mem.WriteU16(c.S0 + 26, (ushort)(c.V1));
                    mem.WriteU16(c.S0 + 28, (ushort)(c.V1));
                    c.V1 = mem.ReadU16(c.S0 + 132);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 132, (ushort)(c.V0));
                    mem.WriteU8(c.S0 + 71, (byte)(c.V1));
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    /// <summary>
    /// Handler chosen by +44: 0 initializes and moves, 1 moves, and 255 prints +86 and adjusts it
    /// from two bits of a global halfword. Other values skip movement. Every path then loads +16,
    /// +18, +70 and +71 from a table chosen by +86.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStoneSkull(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = 1;
        // move starts true so steps 0 and 1 reach the movement block; the branches below clear it
        // for every other step.
        var move = true;
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 2) ? 1U : 0U;
        } else {
            c.V0 = (c.V1 < 2) ? 1U : 0U;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    move = false;
                } else {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 2044;
                    c.RA = 0x801B6880;
                    InitializeEntity_rare(c, m);
                    c.V0 = 8;
                    mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                    c.V0 = 255;
                    mem.WriteU8(c.S0 + 108, (byte)(c.V0));
                    // The +132 word stores the sum of the signed global halfword at
                    // 0x80070000+12434 and the entity's signed +6 halfword, the reference the
                    // movement block compares against.
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434);
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 65536;
                    // +12 starts at 65536, the same as the upper clamp applied below.
                    mem.WriteU32(c.S0 + 12, c.V0);
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU32(c.S0 + 132, c.V1);
                }
            } else {
                c.V0 = 255;
                move = false;
                if (c.V1 == c.V0) {
                    // Step 255 prints the signed +86 halfword with the format at 0x801A0000+21712.
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 86);
                    c.A0 = 0x801A0000;
                    c.A0 = c.A0 + 21712;
                    c.RA = 0x801B695C;
                    SoTN_main.FntPrint(c, m);
                    var checkDown = true;
                    // Bit 0x80 of the global halfword at 0x80090000+29848 raises +86 by one only
                    // while the +48 latch is clear, then sets the latch. The latch clears once the
                    // bit is clear, so a held bit counts once. While the latch is set, the bit
                    // 0x20 check is skipped.
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU16(c.V0 + 29848);
                    c.V0 = c.V0 & 0x80;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S0 + 48);
                        if (c.V0 != 0) {
                            checkDown = false;
                        } else {
                            c.V0 = mem.ReadU16(c.S0 + 86);
                            c.V1 = mem.ReadU16(c.S0 + 48);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 | 1;
                            mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 48, (ushort)(c.V1));
                        }
                    } else {
                        mem.WriteU16(c.S0 + 48, (ushort)(0));
                    }
                    if (checkDown) {
                        // Bit 0x20 works the same way with the +46 latch and lowers +86 by one.
                        c.V0 = 0x80090000;
                        c.V0 = mem.ReadU16(c.V0 + 29848);
                        c.V0 = c.V0 & 0x20;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16(c.S0 + 46);
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU16(c.S0 + 86);
                                c.V1 = mem.ReadU16(c.S0 + 46);
                                c.V0 = c.V0 - 1;
                                c.V1 = c.V1 | 1;
                                mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
                                mem.WriteU16(c.S0 + 46, (ushort)(c.V1));
                            }
                        } else {
                            mem.WriteU16(c.S0 + 46, (ushort)(0));
                        }
                    }
                }
            }
        }
        if (move) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7140;
            c.A1 = c.S0;
            c.RA = 0x801B68BC;
            AnimateEntity_rare(c, m);
            c.RA = 0x801B68C4;
            MoveEntity_rare(c, m);
            // A0 becomes the current sum of +6 and the global halfword. The difference reference −
            // current is then offset by the unsigned +48 halfword: subtracted while +12 is zero or
            // negative, added while it is positive.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12434);
            c.A0 = c.V1 + c.V0;
            c.V0 = mem.ReadU32(c.S0 + 132);
            c.V1 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V1 <= 0) {
                c.A0 = c.V0 - c.A0;
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.A0 = c.A0 - c.V0;
            } else {
                c.A0 = c.V0 - c.A0;
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.A0 = c.A0 + c.V0;
            }
            // A non-negative result adds 8192 to +12 and a negative one subtracts 8192. The result
            // is clamped to 65536, or to 4294901760, which is −65536 as a signed word. With +12 =
            // 65536, a result ≥ 0 gives 73728, clamped back to 65536; a negative result gives
            // 57344.
            if ((int)c.A0 >= 0) {
                c.V1 = 65536;
                c.V0 = mem.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + 8192;
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
            } else {
                c.V1 = 65536;
                c.V0 = mem.ReadU32(c.S0 + 12);
                c.V1 = 4294901760;
                c.V0 = c.V0 - 8192;
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            }
            if (c.V0 != 0) {
                mem.WriteU32(c.S0 + 12, c.V1);
            }
        }
        // The signed +86 halfword indexes a byte table at 0x80180000+7236; that byte times 4
        // selects a 4-byte record at 0x80180000+7176.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 86);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 7236);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 7176;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.V1 + 0);
        c.V1 = c.V1 + 1;
        // The first two record bytes are sign-extended through <<24 then arithmetic >>24, so 0xF0
        // stores −16 (0xFFF0) into +16, and the same applies to +18. The last two bytes are copied
        // to +70 and +71 unchanged.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)(c.V0) >> 24);
        mem.WriteU16(c.S0 + 16, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.V1 + 0);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)(c.V0) >> 24);
        mem.WriteU16(c.S0 + 18, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.V1 + 0);
        mem.WriteU8(c.S0 + 70, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.V1 + 1);
        mem.WriteU8(c.S0 + 71, (byte)(c.V0));
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    /// <summary>
    /// Takes a record in A0 whose +0 word points to a second record, and may advance that second
    /// record's fields. It fills replicated bytes into four 12-byte-spaced slots of the first
    /// record and builds a transform on the stack. It then writes the projected screen position of
    /// each corner of a centered width × height rectangle to +8, +20, +32 and +44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_rare(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The 144-byte frame holds an 8-byte vector at +120, a matrix at +88, a vector at +40,
        // four 8-byte corner vectors from +56 to +87, and scratch at +16 and +32.
        c.SP -= 144;
        mem.WriteU32(c.SP + 128, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 140, c.RA);
        mem.WriteU32(c.SP + 136, c.S2);
        mem.WriteU32(c.SP + 132, c.S1);
        // The left/right word reads and writes copy 8 bytes from 0x801A0000+21724 to SP+120
        // without needing word alignment; that copy is the vector given to RotMatrix.
        c.A1 = 0x801A0000;
        c.A1 = c.A1 + 21724;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = (uint)mem.ReadWordRight(c.V0, c.A1 + 0);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = (uint)mem.ReadWordRight(c.V1, c.A1 + 4);
        mem.WriteWordLeft(c.SP + 123, (uint)c.V0);
        mem.WriteWordRight(c.SP + 120, (uint)c.V0);
        mem.WriteWordLeft(c.SP + 127, (uint)c.V1);
        mem.WriteWordRight(c.SP + 124, (uint)c.V1);
        c.V0 = mem.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 8;
        // Bit 8 of the +43 byte advances the second record. Its +20 (high) and +22 (low) halfwords
        // form one 32-bit value, to which its +12 word is added, and its +16 word is added to its
        // +8. For example, +20 = 10, +22 = 0x8000 and +12 = 0x8000 give 0x000B0000, so +20 becomes
        // 11 and +22 becomes 0.
        if (c.V0 == 0) {
            c.A1 = c.SP + 120;
        } else {
            c.A1 = c.SP + 120;
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V0 + 20);
            // Storing +20 at SP+18 and +22 at SP+16 lays them out as the high and low halves of
            // the little-endian word at SP+16.
            mem.WriteU16(c.SP + 18, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V0 + 22);
            mem.WriteU16(c.SP + 16, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V1 = mem.ReadU32(c.V1 + 12);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.SP + 18);
            mem.WriteU16(c.V1 + 20, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.SP + 16);
            mem.WriteU16(c.V1 + 22, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU32(c.V1 + 8);
            c.A0 = mem.ReadU32(c.V1 + 16);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.V1 + 8, c.V0);
        }
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.A0 = c.A1;
        // The second record's +42 byte is replicated: a halfword holding it in both bytes goes to
        // +4, +16, +28 and +40, and the byte alone to +6, +18, +30 and +42. Each slot gets three
        // copies, so 0x80 gives 0x8080 and 0x80.
        c.V1 = mem.ReadU8(c.V0 + 42);
        c.S1 = c.SP + 88;
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        mem.WriteU16(c.S0 + 40, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 16, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 4, (ushort)(c.V0));
        mem.WriteU8(c.S0 + 42, (byte)(c.V1));
        mem.WriteU8(c.S0 + 30, (byte)(c.V1));
        mem.WriteU8(c.S0 + 18, (byte)(c.V1));
        mem.WriteU8(c.S0 + 6, (byte)(c.V1));
        // The translation vector is (0, 0, 1024 − signed +24 of the second record); RotMatrix
        // fills the matrix at SP+88 from the vector at SP+120.
        mem.WriteU32(c.SP + 40, 0);
        mem.WriteU32(c.SP + 44, 0);
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.A1 = c.S1;
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24);
        c.V0 = 1024;
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.SP + 48, c.V0);
        c.RA = 0x801B6B8C;
        SoTN_main.RotMatrix(c, m);
        c.V0 = mem.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 0x20;
        // Bit 0x20 of +43 adds X and Y rotations from the second record's +44 and +46; the Y angle
        // is reread from SP+34 because A0 is not preserved across RotMatrixX.
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = c.S1;
            mem.WriteU16(c.SP + 32, (ushort)(c.A0));
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU16(c.V0 + 46);
            c.A0 = (uint)((int)(c.A0) >> 16);
            mem.WriteU16(c.SP + 34, (ushort)(c.V0));
            c.RA = 0x801B6BCC;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 34);
            c.A1 = c.S1;
            c.RA = 0x801B6BD8;
            SoTN_main.RotMatrixY(c, m);
        }
        // The Z rotation from +26 always applies; TransMatrix then stores the SP+40 vector as the
        // matrix translation.
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V0 = mem.ReadU16(c.V0 + 26);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)(c.A0) >> 16);
        mem.WriteU16(c.SP + 36, (ushort)(c.V0));
        c.RA = 0x801B6BF8;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = c.SP + 40;
        c.A1 = c.S2;
        c.RA = 0x801B6C08;
        SoTN_main.TransMatrix(c, m);
        // Bit 0x10 reuses the SP+40 vector as a scale (signed +32, signed +34, 4096), only after
        // TransMatrix has taken the translation. 4096 is 1.0 in libgte's 4.12 fixed point.
        c.V0 = mem.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 0x10;
        if (c.V0 == 0) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32);
            mem.WriteU32(c.SP + 40, c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34);
            c.V0 = 4096;
            mem.WriteU32(c.SP + 48, c.V0);
            mem.WriteU32(c.SP + 44, c.V1);
            c.RA = 0x801B6C4C;
            SoTN_main.ScaleMatrix(c, m);
        }
        // The finished matrix is loaded as the GTE rotation and translation, with projection
        // distance 1024 and the screen offset taken from the second record's signed +20 and +10
        // halfwords.
        c.A0 = c.S1;
        c.RA = 0x801B6C54;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x801B6C5C;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 1024;
        c.RA = 0x801B6C64;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10);
        c.RA = 0x801B6C7C;
        SoTN_main.SetGeomOffset(c, m);
        // Corners are ±width/2 and ±height/2 from the signed +28 and +30 halfwords, with z = 0, in
        // the order (−,−), (+,−), (−,+), (+,+). Adding the sign bit before the arithmetic shift
        // divides toward zero, so width 7 gives −3 and 3.
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        mem.WriteU16(c.SP + 56, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 60, (ushort)(0));
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        mem.WriteU16(c.SP + 58, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V0 = mem.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = c.V0;
        c.V1 = (uint)((int)(c.V1) >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)(c.V1) >> 1);
        mem.WriteU16(c.SP + 64, (ushort)(c.V1));
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 68, (ushort)(0));
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        mem.WriteU16(c.SP + 66, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        mem.WriteU16(c.SP + 72, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V1 = mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 76, (ushort)(0));
        c.V1 = c.V1 << 16;
        c.V0 = c.V1;
        c.V0 = (uint)((int)(c.V0) >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        mem.WriteU16(c.SP + 74, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V0 = mem.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = c.V0;
        c.V1 = (uint)((int)(c.V1) >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)(c.V1) >> 1);
        mem.WriteU16(c.SP + 80, (ushort)(c.V1));
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V1 = mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 84, (ushort)(0));
        c.V1 = c.V1 << 16;
        c.V0 = c.V1;
        c.V0 = (uint)((int)(c.V0) >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        mem.WriteU16(c.SP + 82, (ushort)(c.V0));
        // For each corner, the xy and z words go into GTE data registers 0 and 1, and Rtps
        // projects the point. Register 14, the projected screen XY, is then stored at +8, +20, +32
        // and +44 in turn.
        c.V0 = c.SP + 56;
        var gv46 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, gv46);
        var gv47 = mem.ReadU32(c.V0 + 4);
        ZalriVel.Runtime.Gte.Write(1, gv47);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 8;
        var gv48 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, gv48);
        c.V0 = c.SP + 64;
        var gv49 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, gv49);
        var gv50 = mem.ReadU32(c.V0 + 4);
        ZalriVel.Runtime.Gte.Write(1, gv50);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 20;
        var gv51 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, gv51);
        c.V0 = c.SP + 72;
        var gv52 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, gv52);
        var gv53 = mem.ReadU32(c.V0 + 4);
        ZalriVel.Runtime.Gte.Write(1, gv53);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 32;
        var gv54 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, gv54);
        c.V0 = c.SP + 80;
        var gv55 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, gv55);
        var gv56 = mem.ReadU32(c.V0 + 4);
        ZalriVel.Runtime.Gte.Write(1, gv56);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 44;
        var gv57 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, gv57);
        c.RA = mem.ReadU32(c.SP + 140);
        c.S2 = mem.ReadU32(c.SP + 136);
        c.S1 = mem.ReadU32(c.SP + 132);
        c.S0 = mem.ReadU32(c.SP + 128);
        c.SP += 144;
    }
}
