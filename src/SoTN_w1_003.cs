/*
 * Routines that operate on a weapon entity, each working only on an emulated register set and
 * memory. Arguments arrive in A0 to A2 and a result comes back in V0. Callers lower SP for a stack
 * frame and save S0, S1 and RA, restoring them before returning. Calls go either directly to
 * methods here or through Dispatcher.Call to an address read from memory, with RA set first. The
 * word at 0x80180000 - 0x23C4 acts as a variant switch shared by the palette, sprite-bank,
 * properties and attack code. EntityWeaponAttack initializes its entity once, then on each call
 * either refreshes it or tears it down through DestroyEntity_w1_003.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

public static class SoTN_w1_003
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_003(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException when m is not a PSMemory, so every caller must pass
        // that memory type.
        PSMemory p = (PSMemory)m;
        // A 0x18-byte frame holds the caller's S0 and RA, so the caller sees both unchanged after
        // the call and the loop below.
        c.SP -= 0x18;
        p.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 0x14, c.RA);

        // The indirect call happens only when bit 0x00800000 of the entity's word at +0x34 is set;
        // it receives the word at +0x64 in A0.
        c.V0 = p.ReadU32(c.S0 + 0x34);
        c.V1 = 0x0080_0000;
        c.V0 &= c.V1;
        if (c.V0 != 0) {
            c.V0 = 0x8004_0000;
            c.V0 = p.ReadU32(c.V0 - 0x384C);
            c.A0 = p.ReadU32(c.S0 + 0x64);
            c.RA = 0x8017_0C78;
            Dispatcher.Call(c, p, c.V0);
        }

        // Clears 47 consecutive 32-bit words (188 bytes) starting at the entity address.
        c.A0 = c.S0;
        c.A1 = 0x2F; // 47
        c.V1 = 0;

        while (true) {
            // Interrupts are polled once per iteration, so the clear takes 47 polls.
            Interrupts.Poll(c, p);
            p.WriteU32(c.A0, 0);
            c.V1 += 1;
            // Signed count check. V1 is 1 after the first store, and after the 47th store it is
            // 47, so 47 < 47 fails and the loop ends without a 48th write.
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0) { break; }
            c.A0 += 4;
        }

        c.A0 += 4;
        // Restoring S0 here lets callers such as DestroyEntityWeapon_w1_003 keep using their own
        // S0 after this returns.
        c.RA = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 0x20;

        // The variant word chooses which 0x300-byte slot of the destination area receives the
        // copy.
        c.V1 = 0x8018_0000;
        c.V1 = p.ReadU32(c.V1 - 0x23C4);
        // A0 is an index into a table of 32-bit source pointers; shifting by 2 turns it into a
        // byte offset, so index 3 reads the entry at +12.
        c.A0 = c.A0 << 2;
        p.WriteU32(c.SP + 0x18, c.RA);

        c.At = 0x8018_0000;
        c.At = c.At + c.A0;
        c.A1 = p.ReadU32(c.At - 0x23C8);
        // (V1 * 2 + V1) << 8 equals V1 * 0x300; for example, a variant of 1 places the copy 768
        // bytes above 0x80070000 - 0x1234.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;

        c.V0 = c.V0 << 8;
        c.V1 = 0x8007_0000;
        c.V1 = c.V1 - 0x1234;

        // A zero table entry skips both the copy and the LoadImage call; only the frame and RA
        // handling still run.
        if (c.A1 == 0u) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;

            c.A0 = 0;
            // Copies 384 halfwords (768 bytes, exactly one slot), advancing source and destination
            // by 2 each pass.
            while (true) {
                Interrupts.Poll(c, p);
                c.V0 = p.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                p.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (c.A0 < 384) ? 1u : 0u;
                if (c.V0 == 0u) { break; }
                c.V1 = c.V1 + 2;
            }

            c.V1 = c.V1 + 2;
            // Builds four halfwords on the stack at SP+0x10: 0, 0xF1, 0x100 and 3, in that order,
            // and passes their address in A0.
            c.V0 = 0x100;
            p.WriteU16(c.SP + 0x14, (ushort)c.V0);
            c.V0 = 0x3;
            p.WriteU16(c.SP + 0x16, (ushort)c.V0);
            c.V0 = 0xF1;
            c.A0 = c.SP + 0x10;
            // A1 gets the base of the destination area, not the slot offset by V1 * 0x300 that the
            // loop wrote.
            c.A1 = 0x8007_0000;
            c.A1 = c.A1 - 0x1234;

            p.WriteU16(c.SP + 0x10, 0);
            p.WriteU16(c.SP + 0x12, (ushort)c.V0);

            c.RA = 0x8017_0D34;
            SoTN_main.LoadImage(c, m);
        }

        c.RA = p.ReadU32(c.SP + 0x18);
        c.SP += 0x20;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // A leaf routine with no frame. It stores A0 at +0x40 of the structure the pointer at
        // 0x80040000 - 0x3878 refers to, or at +0x48 when the variant word is nonzero.
        c.V1 = 0x8004_0000;
        c.V1 = p.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x8018_0000;
        c.V0 = p.ReadU32(c.V0 - 0x23C4);

        if (c.V0 == 0u) {
            c.V1 = c.V1 + 0x40;
        }
        else {
            c.V1 = c.V1 + 0x40;

            c.V1 = c.V1 + 0x8;
        }

        p.WriteU32(c.V1, c.A0);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Same scheme as SetSpriteBank1_w1_003, but with offsets +0x44 and +0x4C.
        c.V1 = 0x8004_0000;
        c.V1 = p.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x8018_0000;
        c.V0 = p.ReadU32(c.V0 - 0x23C4);
        if (c.V0 == 0u) {
            c.V1 = c.V1 + 0x44;
        }
        else {
            c.V1 = c.V1 + 0x44;
            c.V1 = c.V1 + 0x8;
        }

        p.WriteU32(c.V1, c.A0);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // The pointer is read again before the halfword stores, so all three writes go to whatever
        // object it currently refers to.
        c.V0 = 0x8007_0000;
        c.V0 = p.ReadU32(c.V0 - 0x3C48);

        p.WriteU8(c.V0 + 0xAC, (byte)c.A0);
        c.V0 = 0x8007_0000;
        c.V0 = p.ReadU32(c.V0 - 0x3C48);
        p.WriteU16(c.V0 + 0x52, 0);
        p.WriteU16(c.V0 + 0x50, 0);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.V1 = 0x8007_0000;
        c.V1 = p.ReadU32(c.V1 - 0x3C48);
        c.V0 = p.ReadU32(c.V1 + 8);
        // Moves the signed word at +8 toward zero by A0 and stores 0 if it would cross. For
        // example, -0x4000 with A0 = 0x8000 gives 0x4000, which is positive, so 0 ends up stored.
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;

            if ((int)c.V0 <= 0) {
                p.WriteU32(c.V1 + 8, c.V0);
            }
            else {
                p.WriteU32(c.V1 + 8, c.V0);
                p.WriteU32(c.V1 + 8, 0);
            }
        }
        else {
            // A value of zero takes this branch: 0 - A0 is negative for a positive A0, so the
            // stored result stays 0.
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                p.WriteU32(c.V1 + 8, c.V0);
            }
            else {
                p.WriteU32(c.V1 + 8, c.V0);
                p.WriteU32(c.V1 + 8, 0);
            }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.V1 = 0x8007_0000;
        c.V1 = p.ReadU32(c.V1 - 0x3C48);
        c.V0 = p.ReadU32(c.V1 + 0xC);

        // Identical logic to DecelerateX_w1_003, applied to the signed word at +0xC.
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;

            if ((int)c.V0 <= 0) {
                p.WriteU32(c.V1 + 0xC, c.V0);
            }
            else {
                p.WriteU32(c.V1 + 0xC, c.V0);
                p.WriteU32(c.V1 + 0xC, 0);
            }
        }
        else {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                p.WriteU32(c.V1 + 0xC, c.V0);
            }
            else {
                p.WriteU32(c.V1 + 0xC, c.V0);
                p.WriteU32(c.V1 + 0xC, 0);
            }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.A1 = 0x8007_0000;
        c.A1 = p.ReadU32(c.A1 - 0x3C48);

        c.V1 = p.ReadU16(c.A1 + 0x14);
        c.V0 = 1;

        // When the halfword at +0x14 equals 1, the speed is negated, so A0 = 0x20000 is stored as
        // 0xFFFE0000; any other value stores A0 as given.
        if (c.V1 == c.V0) {
            c.A0 = 0 - c.A0;
        }

        p.WriteU32(c.A1 + 8, c.A0);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 0x18;
        p.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;

        // An argument of 0 destroys the entity at 0x80073F98 outright.
        if (c.S0 != 0u) {
            p.WriteU32(c.SP + 0x14, c.RA);
        }
        else {
            p.WriteU32(c.SP + 0x14, c.RA);
            c.A0 = 0x8007_0000;
            c.A0 = c.A0 + 0x3F98;
            c.RA = 0x8017_0E98;
            DestroyEntity_w1_003(c, m);
        }

        c.V0 = 1;

        // An argument of 1 destroys the same entity only while the halfword at 0x80072F68 is
        // nonzero, then clears that halfword. Any other value does nothing. The clear relies on
        // DestroyEntity_w1_003 restoring S0.
        if (c.S0 == c.V0) {
            c.S0 = 0x8007_0000;
            c.S0 = c.S0 + 0x2F68;
            c.V0 = p.ReadU16(c.S0);
            if (c.V0 != 0u) {
                c.A0 = 0x8007_0000;
                c.A0 = c.A0 + 0x3F98;
                c.RA = 0x8017_0ECC;
                DestroyEntity_w1_003(c, m);
                p.WriteU16(c.S0, 0);
            }
        }

        c.RA = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // The 0x58-byte frame reserves SP+0x10 to SP+0x47 as a buffer for the first indirect call
        // to fill, with saved registers above it.
        c.SP -= 0x58;

        p.WriteU32(c.SP + 0x48, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x8018_0000;
        c.A0 = p.ReadU32(c.A0 - 0x23C4);
        c.V0 = 0x8004_0000;
        c.V0 = p.ReadU32(c.V0 - 0x3830);
        p.WriteU32(c.SP + 0x4C, c.S1);
        c.S1 = c.A1;
        p.WriteU32(c.SP + 0x50, c.RA);
        // The called routine gets the variant word in A0, the buffer in A1 and the sign-extended
        // halfword at entity+0xAE in A2.
        c.A2 = p.ReadU16(c.S0 + 0xAE);
        c.A2 = (uint)(short)c.A2;

        c.A1 = c.SP + 0x10;
        c.RA = 0x8017_0F18;
        Dispatcher.Call(c, p, c.V0);

        // A1 acts as a mode. Values 0 and 1 copy seven buffer fields into the entity and make a
        // second indirect call. A value of 2 copies only buffer+0x18 to +0x40. Negative values and
        // values above 2 copy nothing.
        if ((int)c.S1 < 0) {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
        }
        else {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;

            if (c.V0 != 0u) {
                c.V0 = 2;

                c.V0 = p.ReadU16(c.SP + 0x18);
                p.WriteU16(c.S0 + 0x40, (ushort)c.V0);
                c.V0 = p.ReadU16(c.SP + 0x1C);
                p.WriteU16(c.S0 + 0x42, (ushort)c.V0);
                c.V0 = p.ReadU16(c.SP + 0x38);
                p.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
                c.V0 = p.ReadU8(c.SP + 0x2A);
                p.WriteU8(c.S0 + 0x49, (byte)c.V0);
                c.V0 = p.ReadU16(c.SP + 0x36);
                p.WriteU16(c.S0 + 0x58, (ushort)c.V0);
                c.V0 = p.ReadU16(c.SP + 0x3A);
                p.WriteU16(c.S0 + 0x6A, (ushort)c.V0);
                c.V0 = p.ReadU16(c.SP + 0x40);
                p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = 0x8004_0000;
                c.V0 = p.ReadU32(c.V0 - 0x37FC);

                // The routine whose address is read from 0x80040000 - 0x37FC receives the entity
                // after its fields are filled.
                c.A0 = c.S0;
                c.RA = 0x8017_0FA0;
                Dispatcher.Call(c, p, c.V0);
            }
            else {
                c.V0 = 2;

                if (c.S1 == c.V0) {
                    c.V0 = p.ReadU16(c.SP + 0x18);
                    p.WriteU16(c.S0 + 0x40, (ushort)c.V0);
                }
            }
        }

        // Whatever mode ran, an entity whose +0x3C reads 4 gets 0xFF at +0x40, overriding any
        // value copied above.
        c.V1 = p.ReadU16(c.S0 + 0x3C);
        c.V0 = 4;

        if (c.V1 != c.V0) {
            c.V0 = 0xFF;
        }
        else {
            c.V0 = 0xFF;
            p.WriteU16(c.S0 + 0x40, (ushort)c.V0);
        }

        c.RA = p.ReadU32(c.SP + 0x50);
        c.S1 = p.ReadU32(c.SP + 0x4C);
        c.S0 = p.ReadU32(c.SP + 0x48);
        c.SP += 0x58;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_003(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Every failed check below leaves this true, which sends the entity to
        // DestroyEntity_w1_003 at the end.
        bool destroy = true;

        c.V0 = 0x8007_0000;
        c.V0 = p.ReadU32(c.V0 + 0x33D8);
        c.SP -= 0x20;
        p.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 0x18, c.RA);
        p.WriteU32(c.SP + 0x14, c.S1);
        // The two words at 0x800733D8 and 0x800733DC, plus the halfword at 0x800733EC, are copied
        // into the entity on every call, before any checks.
        p.WriteU32(c.S0, c.V0);

        c.V0 = 0x8007_0000;
        c.V0 = p.ReadU32(c.V0 + 0x33DC);
        p.WriteU32(c.S0 + 4, c.V0);

        c.V0 = p.ReadU16(c.S0 + 0x30);
        c.V1 = 0x8007_0000;
        c.V1 = p.ReadU16(c.V1 + 0x33EC);

        // Picks a 16-byte record from the table at 0x80180000 - 0x23D8. For example, +0x30 =
        // 0x0230 gives 0x23 after the shift, and masking gives 0x20, which is record 2.
        c.V0 = c.V0 >> 4;
        c.V0 = c.V0 & 0x7F0;
        p.WriteU16(c.S0 + 0x14, (ushort)c.V1);

        c.V1 = 0x8018_0000;
        c.V1 = c.V1 - 0x23D8;
        c.S1 = c.V0 + c.V1;

        c.A0 = 0x8007_0000;
        c.A0 = p.ReadU8(c.A0 + 0x3484);

        // The entity survives only while the byte at 0x80073484 is at least record+0xC and less
        // than record+0xC+7. For a start of 10, values 10 to 16 pass and 17 destroys.
        c.V1 = p.ReadU8(c.S1 + 0xC);
        c.V0 = (c.A0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = c.V1 + 7;
        }
        else {
            c.V0 = c.V1 + 7;
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;

            if (c.V0 != 0u) {
                c.V0 = 0x8007_0000;
                // A zero halfword at 0x80072F66 destroys the entity even inside the window.
                c.V0 = p.ReadU16(c.V0 + 0x2F66);

                if (c.V0 != 0u) {
                    c.V0 = p.ReadU16(c.S0 + 0x2C);

                    // The counter at +0x2C is zero only before setup, and it is incremented at the
                    // end of this block, so setup runs once per entity.
                    if (c.V0 == 0u) {
                        c.A0 = 0x8018_0000;

                        c.A0 = c.A0 - 0x2FC0;

                        c.RA = 0x8017_1090;
                        Dispatcher.Call(c, p, 0x8017_0D44);

                        c.V1 = 0x8018_0000;
                        c.V1 = p.ReadU32(c.V1 - 0x23C4);
                        c.V0 = 0xFFFF_8010;
                        p.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                        c.V0 = 0x0000_0110;

                        p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        c.V0 = 0x64;

                        // When the variant word is nonzero, the defaults shift: +0x54 goes from
                        // 0x8010 to 0x8012, +0x5A from 0x64 to 0x66, and +0x16 from 0x110 to
                        // 0x128.
                        if (c.V1 == 0u) {
                            p.WriteU16(c.S0 + 0x5A, (ushort)c.V0);
                        }
                        else {
                            p.WriteU16(c.S0 + 0x5A, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 0x54);
                            c.V1 = p.ReadU16(c.S0 + 0x5A);
                            c.V0 = c.V0 + 2;
                            p.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 0x16);
                            c.V1 = c.V1 + 2;
                            p.WriteU16(c.S0 + 0x5A, (ushort)c.V1);
                            c.V0 = c.V0 + 0x18;
                            p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        }

                        c.A0 = c.S0;
                        c.A1 = 0;
                        c.V1 = p.ReadU16(c.S0 + 0x16);
                        c.A2 = p.ReadU16(c.S1 + 8);
                        c.V0 = 0x6_0000;
                        // 0x60000 leaves bit 0x00800000 clear, so a later DestroyEntity_w1_003
                        // call skips its indirect call unless that bit is set again.
                        p.WriteU32(c.S0 + 0x34, c.V0);
                        c.V1 = c.V1 + c.A2;
                        p.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                        c.V0 = 0x8007_0000;
                        c.V0 = p.ReadU16(c.V0 + 0x33FC);
                        c.V1 = 0x30;
                        p.WriteU8(c.S0 + 0x18, (byte)c.V1);
                        c.V0 = c.V0 - 2;
                        p.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                        c.RA = 0x8017_1114;

                        // The call at 0x80170EE4 receives the entity in A0, 0 in A1 and the
                        // record's halfword at +8 in A2.
                        Dispatcher.Call(c, p, 0x8017_0EE4);

                        c.V0 = p.ReadU16(c.S0 + 0x2C);
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    }

                    c.V0 = 0x8007_0000;
                    c.V0 = p.ReadU8(c.V0 + 0x3484);
                    c.V1 = p.ReadU8(c.S1 + 0xC);
                    c.V0 = c.V0 - c.V1;
                    // Stores the position within the window, from 0 to 6, at +0xAC.
                    p.WriteU8(c.S0 + 0xAC, (byte)c.V0);
                    c.V1 = 0x8007_0000;
                    c.V1 = (uint)(short)p.ReadU16(c.V1 + 0x342A);
                    c.V0 = 1;

                    // The routine at 0x80040000 - 0x3824 is called with the record halfword at
                    // +0xA only when the halfword at 0x8007342A is 1 and the one at 0x80073428
                    // matches record byte +0xD.
                    if (c.V1 == c.V0) {
                        c.V1 = 0x8007_0000;
                        c.V1 = p.ReadU16(c.V1 + 0x3428);
                        c.V0 = p.ReadU8(c.S1 + 0xD);
                        if (c.V1 == c.V0) {
                            c.A0 = p.ReadU16(c.S1 + 0xA);
                            c.V0 = 0x8004_0000;
                            c.V0 = p.ReadU32(c.V0 - 0x3824);
                            c.RA = 0x8017_1180;
                            Dispatcher.Call(c, p, c.V0);
                        }
                    }

                    // The sign of this call's V0 decides survival: zero or positive keeps the
                    // entity, negative destroys it.
                    c.A0 = p.ReadU32(c.S1 + 4);
                    c.A1 = p.ReadU32(c.S1);
                    c.V0 = 0x8004_0000;
                    c.V0 = p.ReadU32(c.V0 - 0x37EC);
                    c.RA = 0x8017_119C;
                    Dispatcher.Call(c, p, c.V0);

                    if ((int)c.V0 >= 0) {
                        destroy = false;
                    }
                }
            }
        }

        if (destroy) {
            c.A0 = c.S0;
            c.RA = 0x8017_11AC;
            DestroyEntity_w1_003(c, m);
        }
        else {
            // A surviving entity gets a byte and two halfwords refreshed from fixed addresses near
            // those copied at the start.
            c.V0 = 0x8007_0000;
            c.V0 = p.ReadU8(c.V0 + 0x33F1);
            p.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = 0x8007_0000;
            c.V0 = p.ReadU16(c.V0 + 0x33F4);
            p.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            c.V0 = 0x8007_0000;
            c.V0 = p.ReadU16(c.V0 + 0x33FA);
            p.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        }

        c.RA = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }


    /// <summary>
    /// Empty body: calling it leaves the context and memory untouched, as do the other methods
    /// below whose body is only a nop comment.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_003(CpuContext c, IMemory m)
    {
        // The only effect is V0 = 3; it touches no memory and no other register.
        c.V0 = 3;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_003(CpuContext c, IMemory m)
    {
        //nop
    }
}
