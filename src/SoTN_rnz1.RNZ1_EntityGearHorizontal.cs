/*
 * Gear entity update routines that each take an entity record in A0 and branch on the 16-bit step
 * at +0x2C; step 0 calls RNZ1_InitializeEntity and then falls into step 1 on the same call. The
 * horizontal, vertical and small sideways gears test RNZ1_GetPlayerCollisionWith and, on contact,
 * add offsets to values in the words at 0x800733D8/0x800733DC and 0x80097488/0x8009748C. The
 * vertical and sideways gears end every call by storing the collision result in byte +0x84 and a
 * position sum in +0x8E, so that the next call can measure how far the gear moved. func_801A81C8
 * instead turns +0x1E in fixed increments, saves it per +0x30 in a halfword table, and sets or
 * clears a bit in the word at 0x80180F6C. Each routine emulates a MIPS stack frame, saving
 * callee-saved registers and RA on entry and restoring them on exit.
 */
namespace Recompiled {
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
#pragma warning disable CS0105

    public static partial class SoTN_rnz1 {
        /// <summary>
        /// Horizontal Gear
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityGearHorizontal(CpuContext c, IMemory m) {
            // Step 1 animates the gear and, while the collision test is nonzero, adds 0x4000 to
            // the words at 0x800733D8 and 0x80097488 when +0x30 is zero, or subtracts 0x4000 when
            // it is not. Bit 2 of the word at 0x80072F20 blocks the add and bit 3 blocks the
            // subtract.
            var a = (PSMemory)m;

            // The 0x18-byte frame holds S0 and RA, and S0 keeps the entity pointer across the
            // calls below; the epilogue must undo exactly this layout.
            c.SP -= 0x18;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x14, c.RA);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            if (c.V1 == 0) {
                c.V0 = 0x1;
                goto SoTN_rnz1_801AD678;
            }
            c.V0 = 0x1;
            // Steps other than 0 and 1 only restore registers.
            if (c.V1 != c.V0) {
                goto SoTN_rnz1_801AD780;
            }
            goto SoTN_rnz1_801AD6B4;
        SoTN_rnz1_801AD678:
            c.A0 = 0x80180000;
            // 0x80180BA0 is the init data passed in A0; all four routines here pass the same
            // address.
            c.A0 += 0xBA0;
            c.RA = 0x801A7B70;
            RNZ1_InitializeEntity(c, m);
            c.V0 = 0x6C;
            a.WriteU16(c.S0 + 0x24, (ushort)(c.V0));

        SoTN_rnz1_801AD6B4:
            c.A0 = 0x80180000;
            c.A0 += 0xF54;
            c.A1 = c.S0;
            c.RA = 0x801A7B88;
            // A1 is the entity and A0 points to the animation data at 0x80180F54.
            RNZ1_AnimateEntity(c, m);
            c.A0 = c.S0;
            c.A1 = 0x20;
            c.A2 = 8;
            c.A3 = 4;
            c.RA = 0x801A7B9C;
            // Arguments are entity, 0x20, 8 and 4; a zero result means no contact and ends the
            // call.
            RNZ1_GetPlayerCollisionWith(c, m);
            if (c.V0 == 0) {
                goto SoTN_rnz1_801AD780;
            }
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.A1 = 0x80070000;
            c.A1 += 0x33D8;
            // A1 already holds 0x800733D8 for both branches, and the shared store at 801AD774
            // relies on that.
            if (c.V0 != 0) {
                goto SoTN_rnz1_801AD754;
            }
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0x2F20);
            c.V0 &= 0x4;
            if (c.V0 != 0) {
                goto SoTN_rnz1_801AD780;
            }
            c.V0 = 0x80090000;
            c.V0 += 0x7488;
            // Both words are read and adjusted before either is written, e.g. 0x00120000 becomes
            // 0x00124000.
            c.V1 = a.ReadU32(c.A1);
            c.A0 = a.ReadU32(c.V0);
            c.V1 += 0x4000;
            c.A0 += 0x4000;
            goto SoTN_rnz1_801AD774;

        SoTN_rnz1_801AD754:
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0x2F20);
            c.V0 &= 0x8;
            if (c.V0 != 0) {
                goto SoTN_rnz1_801AD780;
            }
            c.V0 = 0x80090000;
            c.V0 += 0x7488;
            c.V1 = a.ReadU32(c.A1);
            c.A0 = a.ReadU32(c.V0);
            // Mirror of the positive branch, e.g. 0x00124000 becomes 0x00120000.
            c.V1 -= 0x4000;
            c.A0 -= 0x4000;

        SoTN_rnz1_801AD774:
            a.WriteU32(c.A1, c.V1);
            a.WriteU32(c.V0, c.A0);

        SoTN_rnz1_801AD780:
            c.RA = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// Vertical Gear
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityGearVertical(CpuContext c, IMemory m) {
            // Cycle of four steps: step 0 initializes, step 1 waits for bit 2 in the collision
            // result, step 2 counts +0x80 down from 0x20 while carrying the values it touches, and
            // step 3 counts +0x82 down before it returns to step 1. The third collision argument
            // in step 2 is the shrinking +0x80, and the same counter is subtracted in the +0x8E
            // sum written at the end.
            var a = (PSMemory)m;

            c.SP -= 0x18;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x14, c.RA);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                goto SoTN_rnz1_801AD8B4;
            }
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    goto SoTN_rnz1_801AD874;
                }
                goto SoTN_rnz1_801AD9D4;
            }
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                c.V0 = 0x3;
                goto SoTN_rnz1_801AD934;
            }
            c.V0 = 0x3;
            // Steps above 3 skip to the shared tail, which still writes +0x84 and +0x8E.
            if (c.V1 != c.V0) {
                goto SoTN_rnz1_801AD9D4;
            }
            goto SoTN_rnz1_801AD9E8;
        SoTN_rnz1_801AD874:
            c.A0 = 0x80180000;
            c.A0 += 0xBA0;
            c.RA = 0x801A7C9C;
            RNZ1_InitializeEntity(c, m);
            c.V0 = 0x6C;
            a.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
            c.V0 = 0x4;
            a.WriteU8(c.S0 + 0x19, (byte)(c.V0));
            c.V0 = 0x400;
            // Initialization also writes 0x6C to +0x24, 4 to byte +0x19 and 0x400 to +0x1E.
            a.WriteU16(c.S0 + 0x1E, (ushort)(c.V0));

        SoTN_rnz1_801AD8B4:
            c.A0 = 0x80180000;
            c.A0 += 0xF5C;
            c.A1 = c.S0;
            c.RA = 0x801A7CC4;
            RNZ1_AnimateEntity(c, m);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0x2F20);
            // With bit 2 or bit 3 of the word at 0x80072F20 set, the flags become 4|8 = 0xC;
            // otherwise they are 5|8 = 0xD.
            c.V0 &= 0xC;
            if (c.V0 != 0) {
                goto SoTN_rnz1_801AD8E4;
            }
            c.A3 = 0x5;
            goto SoTN_rnz1_801AD8EC;

        SoTN_rnz1_801AD8E4:
            c.A3 = 0x5;
            c.A3 = 0x4;

        SoTN_rnz1_801AD8EC:
            c.A0 = c.S0;
            c.A1 = 0x8;
            c.A2 = 0x20;
            c.A3 |= 0x8;
            c.RA = 0x801A7CF4;
            RNZ1_GetPlayerCollisionWith(c, m);
            c.A3 = c.V0;
            c.V0 = 0x20;
            // +0x80 is reset to 0x20 on every step-1 call, so step 2 always starts a full count.
            a.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
            c.V0 = c.A3 & 0x4;
            // A3 holds the collision result and is stored into +0x84 in the tail; bit 2 advances
            // the step from 1 to 2.
            if (c.V0 == 0) {
                goto SoTN_rnz1_801AD9D4;
            }
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = unchecked((ushort)((short)c.V0 + 1));
            goto SoTN_rnz1_801AD9BC;

        SoTN_rnz1_801AD934:
            c.A0 = 0x80180000;
            c.A0 += 0xF5C;
            c.A1 = c.S0;
            c.RA = 0x801A7D28;
            RNZ1_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x80);
            // The counter is decremented with 16-bit wrap and sign-extended; 0x20 reaches zero
            // after 32 step-2 calls.
            c.V0 = unchecked((ushort)((short)c.V0 - 1));
            a.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.A0 = unchecked((uint)((int)c.V0 >> 16));
            if (c.A0 != 0) {
                c.A3 = 0;
                goto SoTN_rnz1_801AD95C;
            }
            c.A3 = 0;
            c.V0 = 0x20;
            // When the count runs out, +0x82 gets a delay of 0x20, the step becomes 3 and +0x84 is
            // cleared through A3 = 0.
            a.WriteU16(c.S0 + 0x82, (ushort)(c.V0));
            c.V0 = 0x3;
            goto SoTN_rnz1_801AD9BC;

        SoTN_rnz1_801AD95C:
            c.V0 = a.ReadU8(c.S0 + 0x84);
            c.V0 &= 0x4;
            if (c.V0 == 0) {
                c.A3 = 0x5;
                goto SoTN_rnz1_801AD98C;
            }
            c.A3 = 0x5;
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x6);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x3092);
            c.A1 = 0x80090000;
            c.A1 += 0x748C;
            // Delta = (+0x6 + halfword at 0x80073092) − new +0x80 − stored +0x8E. Example: 100 +
            // 20 − 31 − 88 = 1, where 88 was stored last call as 120 − 32.
            c.V0 += c.V1;
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x8E);
            c.V0 -= c.A0;
            c.V0 -= c.V1;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 0x33DE);
            c.A0 = a.ReadU32(c.A1);
            c.V1 += c.V0;
            c.V0 += c.A0;
            c.At = 0x80070000;
            a.WriteU16(c.At + 0x33DE, (ushort)(c.V1));
            // The same delta is added to the halfword at 0x800733DE and to the whole word at
            // 0x8009748C.
            a.WriteU32(c.A1, c.V0);

        SoTN_rnz1_801AD98C:
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0x2F20);
            c.V0 &= 0xC;
            // Same flag choice as step 1, giving 0xC or 0xD after the |= 8.
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.A3 = 0x4;
                goto SoTN_rnz1_801AD99C;
            }
            c.A0 = c.S0;

        SoTN_rnz1_801AD99C:
            c.A1 = 0x8;
            c.A2 = (uint)(short)a.ReadU16(c.S0 + 0x80);
            c.A3 |= 0x8;
            c.RA = 0x801A7DDC;
            RNZ1_GetPlayerCollisionWith(c, m);
            c.A3 = c.V0;
            c.V0 = c.A3 & 0x4;
            // While contact holds, the gear stays in step 2; on loss it waits 0x10 calls in step
            // 3.
            if (c.V0 != 0) {
                c.V0 = 0x10;
                goto SoTN_rnz1_801AD9D4;
            }
            c.V0 = 0x10;
            a.WriteU16(c.S0 + 0x82, (ushort)(c.V0));
            c.V0 = 0x3;
            goto SoTN_rnz1_801AD9BC;

        SoTN_rnz1_801AD9E8:
            c.A0 = 0x80180000;
            c.A0 += 0xF5C;
            c.A1 = c.S0;
            c.RA = 0x801A7E08;
            RNZ1_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x82);
            // Step 3 counts +0x82 down; at zero the gear returns to step 1 with +0x84 cleared.
            c.V0 = unchecked((ushort)((short)c.V0 - 1));
            a.WriteU16(c.S0 + 0x82, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.A3 = 0;
                goto SoTN_rnz1_801AD9D4;
            }
            c.A3 = 0;
            c.V0 = 0x1;

        SoTN_rnz1_801AD9BC:
            a.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));

        SoTN_rnz1_801AD9D4:
            c.V0 = a.ReadU16(c.S0 + 0x6);
            a.WriteU8(c.S0 + 0x84, (byte)(c.A3));
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 0x3092);
            c.A0 = a.ReadU16(c.S0 + 0x80);
            c.V0 += c.V1;
            c.V0 -= c.A0;
            a.WriteU16(c.S0 + 0x8E, (ushort)(c.V0));
            c.RA = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// Sideways Gear Small
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityGearSidewaysSmall(CpuContext c, IMemory m) {
            // Step 1 carries by the gear's own movement since the last call, turns +0x1E, calls
            // func_801B066C and sets +0xC from per-+0x30 limits. It then places a point at radius
            // 14 on the angle toward the halfwords at 0x800733DE/0x800733DA and, on contact, adds
            // the change from rotating that point by 0x40 units. Step 0xFF prints +0x56 and
            // adjusts it, and any other step only runs the tail.
            var a = (PSMemory)m;

            // The 0x30-byte frame saves S0–S6 and RA, and S1 holds the entity throughout.
            c.SP -= 0x30;
            a.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x2C, c.RA);
            a.WriteU32(c.SP + 0x28, c.S6);
            a.WriteU32(c.SP + 0x24, c.S5);
            a.WriteU32(c.SP + 0x20, c.S4);
            a.WriteU32(c.SP + 0x1C, c.S3);
            a.WriteU32(c.SP + 0x18, c.S2);
            a.WriteU32(c.SP + 0x10, c.S0);
            c.V1 = a.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                goto SoTN_rnz1_801ADA4C;
            }
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    goto SoTN_rnz1_801AD9F4;
                }
                goto SoTN_rnz1_801ADC4C;
            }
            c.V0 = 0xFF;
            // 0xFF selects the adjustment step; other values above 1 go to the tail.
            if (c.V1 != c.V0) {
                goto SoTN_rnz1_801ADC4C;
            }
            goto SoTN_rnz1_801ADAB0;
        SoTN_rnz1_801AD9F4:
            c.A0 = 0x80180000;
            c.A0 += 0xBA0;
            c.RA = 0x801A7ED4;
            RNZ1_InitializeEntity(c, m);
            c.V0 = 0x6C;
            a.WriteU16(c.S1 + 0x24, (ushort)(c.V0));
            c.V0 = 0xC;
            a.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
            c.V0 = 0x4;
            a.WriteU8(c.S1 + 0x19, (byte)(c.V0));
            c.V0 = 0x8000;
            // Initialization sets +0x56 to 0xC, byte +0x19 to 4 and the word +0xC to 0x8000.
            a.WriteU32(c.S1 + 0xC, c.V0);

        SoTN_rnz1_801ADA4C:
            c.V0 = a.ReadU8(c.S1 + 0x84);
            c.S6 = 0x80070000;
            // S6 keeps the address 0x800733D8 for the contact update further down.
            c.S6 += 0x33D8;
            c.V0 &= 0x4;
            if (c.V0 == 0) {
                goto SoTN_rnz1_801ADB30;
            }
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x3092);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x8E);
            c.S2 = c.A0 + c.V0;
            // The tail stores +0x8E as +0x6 + halfword at 0x80073092 with no offset, so A1 is the
            // change in that sum since the last call. That change is added to the halfwords at
            // 0x800733DE and 0x8009748E.
            c.A1 = c.S2 - c.V1;
            c.A0 = 0x80090000;
            c.A0 += 0x748E;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU16(c.V0 + 0x33DE);
            c.V1 = a.ReadU16(c.A0);
            c.V0 += c.A1;
            c.V1 += c.A1;
            c.At = 0x80070000;
            a.WriteU16(c.At + 0x33DE, (ushort)(c.V0));
            a.WriteU16(c.A0, (ushort)(c.V1));

        SoTN_rnz1_801ADB30:
            c.V0 = a.ReadU16(c.S1 + 0x1E);
            c.V0 += 0x40;
            // +0x1E grows by 0x40 per call and wraps at 16 bits.
            a.WriteU16(c.S1 + 0x1E, (ushort)(c.V0));
            c.RA = 0x801A7F60;
            func_801B066C(c, m);
            c.A1 = a.ReadU16(c.S1 + 0x30);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x6);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x3092);
            // +0x30 × 4 indexes 4-byte entries at 0x80180F64, with the low limit at offset 0 and
            // the high limit at offset 2, both signed.
            c.A1 = c.A1 << 2;
            c.At = 0x80180000;
            c.At += c.A1;
            c.V0 = (uint)(short)a.ReadU16(c.At + 0xF64);
            c.S2 = c.A0 + c.V1;
            c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
            // If S2 is below the low limit, +0xC becomes 0x8000; if it is above the high limit,
            // +0xC becomes −0x8000; between the limits it is unchanged. Example: limits 0x40..0x80
            // and S2 = 0x30 give 0x8000.
            if (c.V0 == 0) {
                goto SoTN_rnz1_801ADB64;
            }
            c.V0 = 0x8000;
            a.WriteU32(c.S1 + 0xC, c.V0);

        SoTN_rnz1_801ADB64:
            c.At = 0x80180000;
            c.At += c.A1;
            c.V0 = (uint)(short)a.ReadU16(c.At + 0xF66);
            c.V0 = (uint)((int)c.V0 < (int)c.S2 ? 1 : 0);
            if (c.V0 == 0) {
                goto SoTN_rnz1_801ADB74;
            }
            c.V0 = 0xFFFF8000;
            a.WriteU32(c.S1 + 0xC, c.V0);

        SoTN_rnz1_801ADB74:
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x33DE);
            c.S3 = 0x80070000;
            c.S3 = (uint)(short)a.ReadU16(c.S3 + 0x33DA);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x6);
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x2);
            // ratan2 takes y in A0 and x in A1 and returns an angle in which 4096 is a full turn.
            c.S2 = c.V0 + 0x19;
            c.A0 = c.S2 - c.A0;
            c.A1 = c.S3 - c.A1;
            c.RA = 0x801A7FDC;
            SoTN_main.ratan2(c, m);
            c.S4 = c.V0;
            c.V0 = c.S4 << 16;
            c.S0 = unchecked((uint)((int)c.V0 >> 16));
            // A positive angle ends the step; only zero or negative angles continue.
            if ((int)c.S0 > 0) {
                goto SoTN_rnz1_801ADC4C;
            }
            c.A0 = c.S0;
            c.RA = 0x801A7FF8;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            // (x<<3 − x)<<5 multiplies by 224, and rcos of 4096 × 224 = 0xE0000 = 14<<16.
            c.S3 = c.V1 << 5;
            c.A0 = c.S0;
            c.RA = 0x801A800C;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            c.S2 = c.V1 << 5;
            c.A0 = c.S1;
            c.A1 = 0x6;
            c.V0 = unchecked((uint)((int)c.S3 >> 16));
            // The arithmetic >>16 keeps the integer parts, so angle 0 gives +0x10 = 14 and +0x12 =
            // 0.
            a.WriteU16(c.S1 + 0x10, (ushort)(c.V0));
            c.V0 = unchecked((uint)((int)c.S2 >> 16));
            c.A2 = 0x2;
            c.A3 = 0x4;
            a.WriteU16(c.S1 + 0x12, (ushort)(c.V0));
            c.RA = 0x801A803C;
            // Arguments are entity, 6, 2 and 4; S5 keeps the result for +0x84 in the tail.
            RNZ1_GetPlayerCollisionWith(c, m);
            c.S5 = c.V0;
            c.V0 = c.S5 & 0x4;
            if (c.V0 == 0) {
                c.S0 = c.S4 + 0x40;
                goto SoTN_rnz1_801ADC4C;
            }
            // The angle advances by 0x40 units, 1/64 of a turn, and is sign-extended to 16 bits.
            c.S0 = c.S4 + 0x40;
            c.S0 = c.S0 << 16;
            c.S0 = unchecked((uint)((int)c.S0 >> 16));
            c.A0 = c.S0;
            c.RA = 0x801A805C;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            c.V1 = c.V1 << 5;
            // S3 and S2 become the x and y differences between the advanced point and the current
            // point, in 16.16 units.
            c.S3 = c.V1 - c.S3;
            c.A0 = c.S0;
            c.RA = 0x801A8074;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            c.V1 = c.V1 << 5;
            c.S2 = c.V1 - c.S2;
            c.V0 = a.ReadU32(c.S6);
            c.V1 = 0x10000;
            c.V0 = c.S3 + c.V0;
            // x is added to the words at 0x800733D8 and 0x80097488; y plus 0x10000 goes to
            // 0x800733DC, while 0x8009748C gets y alone.
            a.WriteU32(c.S6, c.V0);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0x33DC);
            c.A0 = 0x80090000;
            c.A0 += 0x7488;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + c.S2;
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x33DC, c.V0);
            c.V0 = a.ReadU32(c.A0);
            c.V1 = 0x80090000;
            c.V1 = a.ReadU32(c.V1 + 0x748C);
            c.V0 = c.S3 + c.V0;
            c.V1 = c.S2 + c.V1;
            a.WriteU32(c.A0, c.V0);
            c.At = 0x80090000;
            a.WriteU32(c.At + 0x748C, c.V1);
            goto SoTN_rnz1_801ADC4C;

        SoTN_rnz1_801ADAB0:
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
            c.A0 = 0x801A0000;
            c.A0 += 0x5FD4;
            c.RA = 0x801A80F0;
            // FntPrint receives the format at 0x801A5FD4 and the signed +0x56.
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 0x7498);
            c.V0 &= 0x80;
            // Bit 7 of the halfword at 0x80097498 raises +0x56 once per set period, latched by bit
            // 0 of +0x30 and cleared when the bit clears. Example: set for three calls gives +1.
            // +0x30 is reused here.
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 0x30);
                if (c.V0 != 0) {
                    goto SoTN_rnz1_801ADC4C;
                }
                c.V0 = a.ReadU16(c.S1 + 0x56);
                c.V1 = a.ReadU16(c.S1 + 0x30);
                c.V0 = unchecked((ushort)((short)c.V0 + 1));
                c.V1 |= 0x1;
                a.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                a.WriteU16(c.S1 + 0x30, (ushort)(c.V1));
            } else {
                a.WriteU16(c.S1 + 0x30, (ushort)(0));
            }
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 0x7498);
            c.V0 &= 0x20;
            // Bit 5 lowers +0x56 the same way, latched by +0x2E.
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 0x2E);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1 + 0x56);
                    c.V1 = a.ReadU16(c.S1 + 0x2E);
                    c.V0 = unchecked((ushort)((short)c.V0 - 1));
                    c.V1 |= 0x1;
                    a.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                    a.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
                }
            } else {
                a.WriteU16(c.S1 + 0x2E, (ushort)(0));
            }

        SoTN_rnz1_801ADC4C:
            c.V0 = a.ReadU16(c.S1 + 0x6);
            // The tail writes the low byte of S5 to +0x84 and the unshifted position sum to +0x8E.
            a.WriteU8(c.S1 + 0x84, (byte)(c.S5));
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 0x3092);
            c.V0 += c.V1;
            a.WriteU16(c.S1 + 0x8E, (ushort)(c.V0));
            c.RA = a.ReadU32(c.SP + 0x2C);
            c.S6 = a.ReadU32(c.SP + 0x28);
            c.S5 = a.ReadU32(c.SP + 0x24);
            c.S4 = a.ReadU32(c.SP + 0x20);
            c.S3 = a.ReadU32(c.SP + 0x1C);
            c.S2 = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP += 0x30;
        }

        /// <summary>
        /// Step 0 restores +0x1E from a table, step 1 waits for byte +0x48 while saving +0x1E into
        /// that table each call, and step 2 turns +0x1E by 0x10 per call for 16 calls. Step 2 then
        /// sets or clears bit +0x30 of the word at 0x80180F6C, calls through a stored pointer and
        /// returns to step 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A81C8(CpuContext c, IMemory m) {
            var a = (PSMemory)m;

            c.SP -= 0x18;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x14, c.RA);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            // A2 = 1 serves both as the step compare and as the bit source for the shift in step
            // 2.
            c.A2 = 0x1;
            if (c.V1 == c.A2) {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                goto SoTN_rnz1_801ADCFC;
            }
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    goto SoTN_rnz1_801ADC64;
                }
                goto SoTN_rnz1_801ADDC4;
            }
            c.V0 = 0x2;
            if (c.V1 != c.V0) {
                goto SoTN_rnz1_801ADDC4;
            }
            goto SoTN_rnz1_801ADD7C;
        SoTN_rnz1_801ADC64:
            c.A0 = 0x80180000;
            c.A0 += 0xBA0;
            c.RA = 0x801A8224;
            RNZ1_InitializeEntity(c, m);
            c.V0 = 0x6C;
            a.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
            c.V0 = 0xC;
            a.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
            c.V0 = 0x4;
            a.WriteU8(c.S0 + 0x19, (byte)(c.V0));
            c.V0 = 0x8000;
            a.WriteU32(c.S0 + 0xC, c.V0);
            c.V0 = 0x2;
            a.WriteU16(c.S0 + 0x3C, (ushort)(c.V0));
            c.V0 = 0x7FFF;
            a.WriteU16(c.S0 + 0x3E, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.V1 = 0x10;
            a.WriteU8(c.S0 + 0x47, (byte)(c.V1));
            // Initialization writes +0x3C = 2, +0x3E = 0x7FFF and 0x10 to the bytes +0x46 and
            // +0x47.
            a.WriteU8(c.S0 + 0x46, (byte)(c.V1));
            c.V0 = c.V0 << 1;
            c.At = 0x801C0000;
            c.At += c.V0;
            c.V0 = a.ReadU16(c.At - 0x11D4);
            // The table is at 0x801BEE2C (0x801C0000 − 0x11D4), one halfword per +0x30. & 0xF00
            // keeps a multiple of 0x100, e.g. 0x0345 becomes 0x0300.
            c.V0 &= 0xF00;
            a.WriteU16(c.S0 + 0x1E, (ushort)(c.V0));

        SoTN_rnz1_801ADCFC:
            c.V1 = a.ReadU8(c.S0 + 0x48);
            c.V0 = 0x2;
            // +0x3C is set to 2 either way; a nonzero byte +0x48 sets +0x80 to 0x10 and moves to
            // step 2.
            if (c.V1 == 0) {
                a.WriteU16(c.S0 + 0x3C, (ushort)(c.V0));
                goto SoTN_rnz1_801ADD54;
            }
            a.WriteU16(c.S0 + 0x3C, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x10;
            a.WriteU16(c.S0 + 0x80, (ushort)(c.V1));
            c.V0 = unchecked((ushort)((short)c.V0 + 1));
            a.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));

        SoTN_rnz1_801ADD54:
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.V1 = a.ReadU16(c.S0 + 0x1E);
            c.V0 = c.V0 << 1;
            c.At = 0x801C0000;
            c.At += c.V0;
            // Saving +0x1E on every step-1 call lets a later initialization resume from it.
            a.WriteU16(c.At - 0x11D4, (ushort)(c.V1));
            goto SoTN_rnz1_801ADDC4;

        SoTN_rnz1_801ADD7C:
            c.V0 = a.ReadU16(c.S0 + 0x1E);
            c.V1 = a.ReadU16(c.S0 + 0x80);
            a.WriteU16(c.S0 + 0x3C, (ushort)(0));
            c.V0 += 0x10;
            c.V1 = unchecked((ushort)((short)c.V1 - 1));
            a.WriteU16(c.S0 + 0x80, (ushort)(c.V1));
            c.V1 = c.V1 << 16;
            // 16 calls × 0x10 = 0x100 per cycle, e.g. 0x300 becomes 0x400.
            if (c.V1 != 0) {
                a.WriteU16(c.S0 + 0x1E, (ushort)(c.V0));
                goto SoTN_rnz1_801ADDC4;
            }
            a.WriteU16(c.S0 + 0x1E, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 0x1E);
            c.A1 = a.ReadU16(c.S0 + 0x30);
            // The 12-bit mask wraps 0xF00 + 0x100 to 0 before the compare.
            c.V0 &= 0xFFF;
            c.V1 = c.A1 << 1;
            a.WriteU16(c.S0 + 0x1E, (ushort)(c.V0));
            c.At = 0x80180000;
            c.At += c.V1;
            c.V1 = (uint)(short)a.ReadU16(c.At + 0xF70);
            // The target is the signed halfword at 0x80180F70 + 2 × +0x30.
            if (c.V0 != c.V1) {
                c.A0 = 0x675;
                goto SoTN_rnz1_801ADD78;
            }
            c.A0 = 0x675;
            c.A0 = 0x676;
            // On a match, bit +0x30 is ORed into the word and A0 = 0x676; on a mismatch, 0xFF −
            // bit is ANDed and A0 = 0x675. Example: +0x30 = 2 ORs 4 or ANDs 0xFB, and the AND also
            // keeps only the low 8 bits.
            c.V0 = c.A2 << ((int)c.A1 & 31);
            c.V1 = 0x80180000;
            c.V1 = a.ReadU32(c.V1 + 0xF6C);
            c.A1 = 0x80040000;
            c.A1 = a.ReadU32(c.A1 - 0x3824);
            c.V0 = c.V0 | c.V1;
            goto SoTN_rnz1_801ADDB4;

        SoTN_rnz1_801ADD78:
            c.V1 = c.A2 << ((int)c.A1 & 31);
            c.V0 = 0xFF;
            c.V0 -= c.V1;
            c.V1 = 0x80180000;
            c.V1 = a.ReadU32(c.V1 + 0xF6C);
            c.A1 = 0x80040000;
            c.A1 = a.ReadU32(c.A1 - 0x3824);
            c.V0 &= c.V1;

        SoTN_rnz1_801ADDB4:
            c.At = 0x80180000;
            a.WriteU32(c.At + 0xF6C, c.V0);
            c.RA = 0x801A8364;
            // Calls the routine whose address was read from 0x8003C7DC, with A0 set above.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.A1);
            c.V0 = 0x1;
            // The gear returns to step 1 after each completed turn.
            a.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));

        SoTN_rnz1_801ADDC4:
            c.RA = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
    }
}
