/*
 * Runs one frame of a timed, multi-phase effect for the entity passed in A0. The halfword at
 * entity offset 44 is the phase and the halfword at offset 124 is a per-phase frame countdown. The
 * phase selects a code address from a table, and control jumps to the matching block below. The
 * blocks set up the entity, reserve a 52-byte record through an indirect call, size it from one of
 * two lookup tables, then grow, flash, narrow and shift its corners before destroying the entity.
 * The record index is kept at entity offset 100, so later phases find the record set up earlier.
 * Most blocks end their phase by incrementing offset 44, usually while reloading the countdown.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDeathStolenItem(CpuContext c, IMemory m)
    {
        // This function uses following memory regions: PS
        PSMemory mem = (PSMemory)m;

        // Set up the stack frame
        c.SP -= 48;
        // S0 to S3 and RA are saved in the 48-byte frame and restored at L_801C081C, so the caller
        // sees them unchanged. S1 then holds the entity pointer across every call below.
        mem.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S3);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 24, c.S0);
        // S3 is a per-entity index, read once and reused to pick entries in several tables and to
        // build the record's corner bytes.
        c.S3 = mem.ReadU16(c.S1 + 48);
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.S3 << 1;
        c.At = 0x80180000;
        c.At += c.V0;
        // S0 is a halfword from the table at 0x80181AD4 chosen by S3; it later decides which of
        // the two size tables is read.
        c.S0 = mem.ReadU16(c.At + 6868);
        // Only phase values 0 to 6 are handled; a phase of 7 or more jumps straight to the
        // epilogue and the call does nothing.
        c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The phase times four indexes a table of 32-bit code addresses at 0x801B74F4.
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0x74F4);
            uint jalrTarget = c.V0;
            // Known addresses jump to the local blocks below; any other address is run through the
            // dispatcher, and the method returns right after it.
            if (jalrTarget <= 0x801C051C) { if (jalrTarget == 0x801C0394) goto L_801C0394; if (jalrTarget == 0x801C03AC) goto L_801C03AC; if (jalrTarget == 0x801C051C) goto L_801C051C; }
            else if (jalrTarget <= 0x801C0620) { if (jalrTarget == 0x801C0548) goto L_801C0548; if (jalrTarget == 0x801C0620) goto L_801C0620; }
            else { if (jalrTarget == 0x801C070C) goto L_801C070C; if (jalrTarget == 0x801C07B0) goto L_801C07B0; }
            Dispatcher.Call(c, m, c.V0);
            return;
    L_801C0394:
            c.A0 = 0x80180000;
            c.A0 += 2816;
            c.RA = 0x801C03A4;
            InitializeEntity_no3(c, m);
            goto L_801C081C;
    L_801C03AC:
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 0x801C03C4;
            Dispatcher.Call(c, m, c.V0);
            // The shift pair sign-extends the low 16 bits, so 0xFFFF becomes -1; that value ends
            // the call without touching the entity and without advancing the phase.
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S2 == c.V0)
            {
                c.V1 = 0x800000;
                goto L_801C081C;
            }
            c.V1 = 0x800000;
            c.V0 = mem.ReadU32(c.S1 + 52);
            // Keeps the record index at offset 100 for later phases and sets bit 0x800000 in the
            // word at offset 52.
            mem.WriteU32(c.S1 + 100, c.S2);
            c.V0 |= c.V1;
            c.V1 = c.S0 & 0xFFFF;
            mem.WriteU32(c.S1 + 52, c.V0);
            // Values below 169 index 52-byte entries through the pointer at 0x8003C830; the chain
            // V1*2+V1, shift 2, +V1, shift 2 gives V1*52, so 10 gives byte 520. The halfwords at
            // +44 and +46 are read.
            c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.A0 = mem.ReadU16(c.V0 + 44);
                c.A1 = mem.ReadU16(c.V0 + 46);
                goto L_SetupPrimitive;
            }
            // Values of 169 and above are rebased to zero and index 32-byte entries through the
            // pointer at 0x8003C834, reading +24 and +26; 170 gives entry 1 at byte 32.
            c.S0 -= 169;
            c.V0 = c.S0 & 0xFFFF;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 14284);
            c.V0 = c.V0 << 5;
            c.V0 += c.V1;
            c.A0 = mem.ReadU16(c.V0 + 24);
            c.A1 = mem.ReadU16(c.V0 + 26);
    L_SetupPrimitive:
            c.V0 = 0x80040000;
            // Passes the two halfwords and S3 to the function pointer stored at 0x8003C82C.
            c.V0 = mem.ReadU32(c.V0 - 14292);
            c.A2 = c.S3;
            c.RA = 0x801C0458;
            Dispatcher.Call(c, m, c.V0);
            // The record address is 0x80086FEC + S2*52, built with the same multiply chain; every
            // later phase recomputes it from offset 100.
            c.V0 = c.S2 << 1;
            c.V0 += c.S2;
            c.V0 = c.V0 << 2;
            c.V0 += c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S3;
            // Bits 0-2 of S3 pick a column and bits 3-4 a row of 16-unit cells. For S3 = 10: A1 =
            // 0x21, A0 = 0x2F, A2 = 0x91, V1 = 0x9F. These four values form the low and high byte
            // pairs written at +12/13, +24/25, +36/37 and +48/49.
            c.A0 = c.V1 & 0x7;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 0x1;
            c.A0 = c.A0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            c.V0 = 26;
            // Offset +26 gets 26, +14 gets S3 + 464, +38 gets 128 and +50 gets 8.
            mem.WriteU16(c.A3 + 26, (ushort)c.V0);
            c.V0 = c.S3 + 464;
            mem.WriteU16(c.A3 + 14, (ushort)c.V0);
            // The three bytes at each of +4, +16, +28 and +40 start at 128; the flashing phase
            // later switches them between this and 192/64.
            c.V0 = 128;
            mem.WriteU8(c.A3 + 42, (byte)c.V0);
            mem.WriteU8(c.A3 + 30, (byte)c.V0);
            mem.WriteU8(c.A3 + 18, (byte)c.V0);
            mem.WriteU8(c.A3 + 6, (byte)c.V0);
            mem.WriteU8(c.A3 + 41, (byte)c.V0);
            mem.WriteU8(c.A3 + 29, (byte)c.V0);
            mem.WriteU8(c.A3 + 17, (byte)c.V0);
            mem.WriteU8(c.A3 + 5, (byte)c.V0);
            mem.WriteU8(c.A3 + 40, (byte)c.V0);
            mem.WriteU8(c.A3 + 28, (byte)c.V0);
            mem.WriteU8(c.A3 + 16, (byte)c.V0);
            mem.WriteU8(c.A3 + 4, (byte)c.V0);
            c.V0 = 128;
            mem.WriteU16(c.A3 + 38, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU8(c.A3 + 36, (byte)c.A1);
            mem.WriteU8(c.A3 + 12, (byte)c.A1);
            mem.WriteU8(c.A3 + 48, (byte)c.A0);
            mem.WriteU8(c.A3 + 24, (byte)c.A0);
            mem.WriteU8(c.A3 + 25, (byte)c.A2);
            mem.WriteU8(c.A3 + 13, (byte)c.A2);
            mem.WriteU8(c.A3 + 49, (byte)c.V1);
            mem.WriteU8(c.A3 + 37, (byte)c.V1);
            mem.WriteU16(c.A3 + 50, (ushort)c.V0);
            // The phase is advanced through L_StoreStep, which the other blocks share.
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L_StoreStep;
    L_801C051C:
            c.V0 = c.S3 << 2;
            c.At = 0x80180000;
            c.At += c.V0;
            c.A0 = (uint)(short)mem.ReadU16(c.At + 6892);
            c.At = 0x80180000;
            c.At += c.V0;
            c.A1 = (uint)(short)mem.ReadU16(c.At + 6894);
            c.RA = 0x801C0540;
            UnkEntityFunc0_no3(c, m);
            goto L_ResetTimer;
    L_801C0548:
            c.S0 = mem.ReadU16(c.S1 + 124);
            c.S0 = c.S0 - 1;
            mem.WriteU16(c.S1 + 124, (ushort)c.S0);
            c.RA = 0x801C055C;
            MoveEntity_no3(c, m);
            c.S0 = c.S0 & 0xFFFF;
            // The half-size is (16 - t) * 7 / 16. Adding 15 to a negative product makes the
            // arithmetic shift round toward zero. With t = 15 it is 0, with t = 8 it is 3 (56 >>
            // 4), and with t = 0 it is 7.
            c.V0 = 16;
            c.V0 = c.V0 - c.S0;
            c.V1 = c.V0 << 3;
            c.A0 = c.V1 - c.V0;
            if ((int)c.A0 < 0)
            {
                c.A0 += 15;
            }
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A3 = c.V0 + c.V1;
            // Corners are placed around the entity halfwords at +2 and +6. The low edges sit at
            // position minus the half-size and the high edges at the low edge plus twice it,
            // giving a square 14 units wide at t = 0. Offset +50 is set to 6.
            c.V0 = mem.ReadU16(c.S1 + 2);
            c.V1 = (uint)((int)c.A0 >> 4);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A3 + 32, (ushort)c.V0);
            mem.WriteU16(c.A3 + 8, (ushort)c.V0);
            c.A1 = mem.ReadU16(c.S1 + 6);
            c.V0 = 6;
            mem.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A3 + 8);
            c.A1 = c.A1 - c.V1;
            c.V1 = c.V1 & 0xFFFF;
            c.V1 = c.V1 << 1;
            mem.WriteU16(c.A3 + 10, (ushort)c.A1);
            c.A0 = mem.ReadU16(c.A3 + 10);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A3 + 22, (ushort)c.A1);
            mem.WriteU16(c.A3 + 44, (ushort)c.V0);
            mem.WriteU16(c.A3 + 20, (ushort)c.V0);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.A3 + 46, (ushort)c.A0);
            // At zero, the next countdown comes from the halfword table at 0x80181AE0 indexed by
            // S3, and the phase advances.
            if (c.S0 != 0)
            {
                mem.WriteU16(c.A3 + 34, (ushort)c.A0);
                goto L_801C081C;
            }
            mem.WriteU16(c.A3 + 34, (ushort)c.A0);
            c.V0 = c.S3 << 1;
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 6880);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S1 + 124, (ushort)c.V0);
            mem.WriteU16(c.S1 + 44, (ushort)c.V1);
            goto L_801C081C;
    L_801C0620:
            c.V0 = mem.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1954;
                c.RA = 0x801C0654;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A0 = 0x80080000;
            c.A0 += 28652;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            // Bit 1 of the count makes the color bytes alternate every two frames. Counts 7, 6, 3
            // and 2 set the first byte of each group to 192 and the other two to 64. Counts 5, 4,
            // 1 and the reset value 8 set all of them to 128.
            c.V1 = mem.ReadU16(c.S1 + 124);
            c.V1 = c.V1 & 0x2;
            if (c.V1 == 0)
            {
                c.A3 = c.V0 + c.A0;
            }
            else
            {
                c.A3 = c.V0 + c.A0;
                c.V0 = 192;
                mem.WriteU8(c.A3 + 40, (byte)c.V0);
                mem.WriteU8(c.A3 + 28, (byte)c.V0);
                mem.WriteU8(c.A3 + 16, (byte)c.V0);
                mem.WriteU8(c.A3 + 4, (byte)c.V0);
                c.V0 = 64;
                mem.WriteU8(c.A3 + 42, (byte)c.V0);
                mem.WriteU8(c.A3 + 30, (byte)c.V0);
                mem.WriteU8(c.A3 + 18, (byte)c.V0);
                mem.WriteU8(c.A3 + 6, (byte)c.V0);
                mem.WriteU8(c.A3 + 41, (byte)c.V0);
                mem.WriteU8(c.A3 + 29, (byte)c.V0);
                mem.WriteU8(c.A3 + 17, (byte)c.V0);
                mem.WriteU8(c.A3 + 5, (byte)c.V0);
                goto L_801C081C;
            }
            c.V0 = 128;
            mem.WriteU8(c.A3 + 42, (byte)c.V0);
            mem.WriteU8(c.A3 + 30, (byte)c.V0);
            mem.WriteU8(c.A3 + 18, (byte)c.V0);
            mem.WriteU8(c.A3 + 6, (byte)c.V0);
            mem.WriteU8(c.A3 + 41, (byte)c.V0);
            mem.WriteU8(c.A3 + 29, (byte)c.V0);
            mem.WriteU8(c.A3 + 17, (byte)c.V0);
            mem.WriteU8(c.A3 + 5, (byte)c.V0);
            mem.WriteU8(c.A3 + 40, (byte)c.V0);
            mem.WriteU8(c.A3 + 28, (byte)c.V0);
            mem.WriteU8(c.A3 + 16, (byte)c.V0);
            mem.WriteU8(c.A3 + 4, (byte)c.V0);
            goto L_801C081C;
    L_801C070C:
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A3 = c.V0 + c.V1;
            // Moves the corners at +10 and +22 by -32 each frame.
            c.V0 = mem.ReadU16(c.A3 + 22);
            c.V0 = c.V0 - 32;
            mem.WriteU16(c.A3 + 22, (ushort)c.V0);
            mem.WriteU16(c.A3 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 124);
            // While the countdown is 2 or more, +32 grows by one and +44 shrinks by one. Meanwhile
            // +8 and +20 take the values those two had before, so they trail one frame behind.
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU16(c.A3 + 32);
                c.A0 = mem.ReadU16(c.A3 + 44);
                c.V0 = c.V1 + 1;
                mem.WriteU16(c.A3 + 32, (ushort)c.V0);
                c.V0 = c.A0 - 1;
                mem.WriteU16(c.A3 + 8, (ushort)c.V1);
                mem.WriteU16(c.A3 + 44, (ushort)c.V0);
                mem.WriteU16(c.A3 + 20, (ushort)c.A0);
            }
            // When this count reaches zero, control falls into L_ResetTimer.
            c.V0 = mem.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0)
            {
                goto L_801C081C;
            }
    L_ResetTimer:
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = 16;
            mem.WriteU16(c.S1 + 124, (ushort)c.V1);
            c.V0 = c.V0 + 1;
    L_StoreStep:
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801C081C;
    L_801C07B0:
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A3 = c.V0 + c.V1;
            // Moves the corners at +46 and +34 by -16 each frame.
            c.V0 = mem.ReadU16(c.A3 + 46);
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.A3 + 46, (ushort)c.V0);
            mem.WriteU16(c.A3 + 34, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            // At zero the phase advances and DestroyEntity_no3 is called with the entity pointer.
            if (c.V0 != 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A0 + 44, (ushort)c.V0);
                c.RA = 0x801C081C;
                DestroyEntity_no3(c, m);
            }
        }
    L_801C081C:
        c.RA = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP += 48;
    }
}
