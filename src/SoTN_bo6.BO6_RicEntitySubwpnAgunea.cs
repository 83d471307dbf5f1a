/*
 * Runs one frame of a BO6_RicEntitySubwpnAgunea entity whose pointer arrives in A0 and stays in
 * S0, as a state machine keyed by the u16 step at +44 and dispatched through a 5-entry table at
 * 0x801A6F3C. The first step obtains a primitive index, keeps it at +100 and fills its 52-byte
 * record in the array at 0x80086FEC. Later steps move the entity, latch onto the entity pointer
 * taken from +184 and kept at +140, and on every twelfth count jitter the position and call
 * 0x801BBDC0. Most paths end at L_UpdatePrim, which lowers three bytes of the record and copies
 * the entity's coordinates into it before the saved registers are restored. A global mask test at
 * entry can destroy the entity before any step runs.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo6
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicEntitySubwpnAgunea(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;

        // Reserves a 32-byte frame; S0, S1, S2 and RA are saved at +16..+28 and reloaded at
        // L_Return, so each exit through L_Return hands the caller its registers back.
        c.SP = c.SP - 32; // 0xFFFFFFE0
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // The mask is 0x10007: if any of those bits is set in the word at 0x801D1624, the entity
        // is destroyed and the frame ends before any step code runs.
        c.V1 = 65536; // 0x10000
        c.V0 = 2149384192; // 0x801D0000
        c.V0 = memory.ReadU32(c.V0 + 5668); // 0x1624
        c.V1 |= 7;
        memory.WriteU32(c.SP + 28, c.RA);
        memory.WriteU32(c.SP + 24, c.S2);
        c.V0 &= c.V1;
        if (c.V0 == 0)
        {
            memory.WriteU32(c.SP + 20, c.S1);
        } // Branch Delay Slot
        else
        {
            memory.WriteU32(c.SP + 20, c.S1);
            c.RA = 0x801C7440;
            DestroyEntity_bo6(c, m);
            goto L_Return;
        } // Branch Delay Slot

        // Steps 0 to 4 go through the table; a step of 5 or more skips all step code and goes
        // straight to L_UpdatePrim.
        c.V1 = memory.ReadU16(c.S0 + 44);
        c.V0 = c.V1 < 5 ? 1u : 0; // 0x5
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table entry sits at 0x801A6F3C + step*4; for example, step 3 reads 0x801A6F48.
            c.At = 2149187584; // 0x801A0000
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 28476);
            // The loaded entry is matched against known addresses to pick a label; an address not
            // listed is run through the dispatcher instead, and this call returns straight after.
            switch (c.V0)
            {
                case 0x801C7474: goto L_Init;
                case 0x801C7584: goto L_Move;
                case 0x801C75F4: goto L_FollowTarget;
                case 0x801C762C: goto L_CheckPrim;
                case 0x801C7674: goto L_Strike;
                case 0x801C88AC: goto L_801C88AC;
                case 0x801C88D8: goto L_801C88D8;
                case 0x801C88E4: goto L_801C88E4;
                case 0x801C88F0: goto L_801C88F0;
                case 0x801C88FC: goto L_801C88FC;
            }
            Dispatcher.Call(c, m, c.V0);
            return;

        // Asks the function at 0x8003C7B8 for a primitive with arguments 4 and 1. The 16-bit
        // result is sign-extended, so 0xFFFF compares equal to -1, and in that case the entity is
        // destroyed.
        L_Init:
            c.A0 = 4; // 0x4
            c.V0 = 2147745792; // 0x80040000
            c.V0 = memory.ReadU32(c.V0 - 14408); // 0x8003C7B8
            c.A1 = 1; // 0x1
            c.RA = 0x801C748C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295; // 0xFFFFFFFF
            if (c.V0 == c.V1)
            {
                memory.WriteU32(c.S0 + 100, c.V0);
                goto L_Destroy;
            }
            // The index is kept at +100; every later step finds the record again from it as
            // 0x80086FEC + index*52.
            memory.WriteU32(c.S0 + 100, c.V0);
            c.V0 = 411041792; // 0x18800000
            memory.WriteU32(c.S0 + 52, c.V0);
            c.V1 = 2147942400; // 0x80070000
            c.V1 = memory.ReadU16(c.V1 + 25324); // 0x62EC
            c.V0 = 4; // 0x4
            memory.WriteU8(c.S0 + 71, (byte)c.V0);
            memory.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = 4; // 0x4
            memory.WriteU16(c.S0 + 16, (ushort)c.V0);
            memory.WriteU16(c.S0 + 18, (ushort)0);
            memory.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V0 = 2147942400; // 0x80070000
            c.V0 = memory.ReadU16(c.V0 + 25310); // 0x62DE
            c.V1 = 2147942400; // 0x80070000
            c.V1 = memory.ReadU16(c.V1 + 25322); // 0x62EA
            c.A0 = 393216; // 0x60000
            // +130 and +6 get the sum of the u16s at 0x800762DE and 0x800762EA minus 8, and +128
            // and +2 get the u16 at 0x800762DA; +128/+130 are not written again here, while +2/+6
            // change in later steps.
            c.V0 = c.V0 + c.V1;
            c.V1 = memory.ReadU32(c.S0 + 100);
            c.V0 = c.V0 - 8;
            memory.WriteU16(c.S0 + 130, (ushort)c.V0);
            memory.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.A1 = 2147942400; // 0x80070000
            c.A1 = memory.ReadU16(c.A1 + 25306); // 0x62DA
            // Multiplies the index by 52 with shifts and adds as ((i*3)*4 + i)*4; for i = 2 that
            // is (6*4 + 2)*4 = 104, giving 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936; // 0x80080000
            c.V1 = c.V1 + 28652;
            c.A2 = c.V0 + c.V1;
            c.V0 = 2; // 0x2
            memory.WriteU16(c.S0 + 128, (ushort)c.A1);
            memory.WriteU16(c.S0 + 2, (ushort)c.A1);
            // Seeds the record: byte +7 = 2, u16 +50 = 0x331, bytes +16/+17/+18 = 0x60/0/0x80, and
            // u16 +38 = (u16 at 0x800762FC) + 2; L_UpdatePrim lowers +16..+18 from these starting
            // values.
            memory.WriteU8(c.A2 + 7, (byte)c.V0);
            c.V1 = 2147942400; // 0x80070000
            c.V1 = memory.ReadU16(c.V1 + 25340); // 0x62FC
            c.V0 = 817; // 0x331
            memory.WriteU16(c.A2 + 50, (ushort)c.V0);
            c.V0 = 96; // 0x60
            memory.WriteU8(c.A2 + 16, (byte)c.V0);
            c.V0 = 128; // 0x80
            memory.WriteU8(c.A2 + 17, (byte)0);
            memory.WriteU8(c.A2 + 18, (byte)c.V0);
            c.V1 = c.V1 + 2;
            memory.WriteU16(c.A2 + 38, (ushort)c.V1);
            // BO6_RicSetSpeedX gets A0 = 0x60000, which was loaded before the record setup and has
            // not changed since.
            c.RA = 0x801C755C;
            BO6_RicSetSpeedX(c, m);
            // Calls the function pointer at 0x8003C7DC with 0x60C, then advances the step by one
            // so the next frame takes the next table entry.
            c.V0 = 2147745792; // 0x80040000
            c.V0 = memory.ReadU32(c.V0 - 14372); // 0x8003C7DC
            c.A0 = 1548; // 0x60C
            c.RA = 0x801C7570;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_UpdatePrim;

        // Adds the word at +8 to the word at +0 each frame.
        L_Move:
            c.V0 = memory.ReadU32(c.S0);
            c.V1 = memory.ReadU32(c.S0 + 8);
            c.V0 = c.V0 + c.V1;
            memory.WriteU32(c.S0, c.V0);
            // Range check by offset: adding 64 and masking to 16 bits maps +2 values -64..320 onto
            // 0..384, so the unsigned test passes only inside that window; 0xFFC0 (-64) becomes 0
            // and passes, while 321 becomes 385 and fails.
            c.V0 = memory.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 64;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (uint)((uint)c.V0 < 385 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 2; // 0x2
            }
            else
            {
                c.V0 = 2; // 0x2
                // +6 is checked the same way, where adding 32 and testing below 321 accepts
                // -32..288. Leaving either window sets the step to 2 and still falls into the hit
                // check.
                c.V0 = memory.ReadU16(c.S0 + 6);
                c.V0 = c.V0 + 32;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (uint)((uint)c.V0 < 321 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 2; // 0x2
                    goto L_CheckHit;
                }
                c.V0 = 2; // 0x2
            }
            memory.WriteU16(c.S0 + 44, (ushort)c.V0);

        L_CheckHit:
            c.V0 = memory.ReadU8(c.S0 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 3; // 0x3
                goto L_UpdatePrim;
            }
            c.V0 = 3; // 0x3
            c.V1 = memory.ReadU32(c.S0 + 184);
            memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            memory.WriteU32(c.S0 + 140, c.V1);
            goto L_UpdatePrim;

        L_FollowTarget:
            c.V0 = memory.ReadU32(c.S0 + 140);
            c.V1 = memory.ReadU32(c.S0 + 140);
            c.V0 = memory.ReadU16(c.V0 + 2);
            memory.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 124);
            c.V1 = memory.ReadU16(c.V1 + 6);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
            if (c.V0 != 0)
            {
                memory.WriteU16(c.S0 + 6, (ushort)c.V1);
                goto L_UpdatePrim;
            }
            memory.WriteU16(c.S0 + 6, (ushort)c.V1);

        L_CheckPrim:
            c.V0 = memory.ReadU32(c.S0 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.At = 2148007936; // 0x80080000
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU8(c.At + 28668);
            c.V0 = (uint)((uint)c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0) goto L_UpdatePrim;

        L_Destroy:
            c.A0 = c.S0;
            c.RA = 0x801C766C;
            DestroyEntity_bo6(c, m);
            goto L_Return;

        L_Strike:
            c.V0 = 2149384192; // 0x801D0000
            c.V0 = memory.ReadU32(c.V0 + 5600); // 0x15E0
            c.V1 = 4224; // 0x1080
            c.V0 = c.V0 & 4224;
            if (c.V0 == c.V1)
            {
                c.V0 = 4; // 0x4
            }
            else
            {
                c.V0 = 4; // 0x4
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.V1 = memory.ReadU32(c.S0 + 140);
            // A zero u16 +38 on the followed entity sets step 2. Otherwise a zero count at +124
            // goes straight to L_Lightning. A non-zero count reaches L_Lightning only when the
            // followed entity's signed +62 is non-zero and at most 28672 and its +60 is non-zero;
            // every other case sets step 2.
            c.V0 = memory.ReadU16(c.V1 + 38);
            if (c.V0 == 0)
            {
                c.V0 = 2; // 0x2
            }
            else
            {
                c.V0 = 2; // 0x2
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 124);
                if (c.V0 == 0)
                {
                    c.V0 = 715784192; // 0x2AAA0000
                    goto L_Lightning;
                }
                c.V0 = 715784192; // 0x2AAA0000
                c.A0 = (uint)(short)memory.ReadU16(c.V1 + 62);
                c.V0 = (uint)((int)c.A0 < 28673 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.A0 == 0)
                    {
                        c.V0 = 2; // 0x2
                        goto L_SetStep;
                    }
                    c.V0 = 2; // 0x2
                    c.V0 = memory.ReadU16(c.V1 + 60);
                    if (c.V0 != 0)
                    {
                        c.V0 = 715784192; // 0x2AAA0000
                        goto L_Lightning;
                    }
                    c.V0 = 715784192; // 0x2AAA0000
                }
                c.V0 = 2; // 0x2
            }

        // Leaves through L_Return, so the record is not refreshed on this frame.
        L_SetStep:
            memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_Return;

        L_Lightning:
            c.A0 = memory.ReadU16(c.S0 + 124);
            c.V0 = c.V0 | 43691;
            c.A0 = c.A0 << 16;
            c.A1 = (uint)((int)c.A0 >> 16);
            unchecked
            {
                long result = (long)(int)c.A1 * (long)(int)c.V0;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
            c.V0 = memory.ReadU32(c.S0 + 140);
            c.V1 = memory.ReadU16(c.V0 + 2);
            c.V0 = memory.ReadU32(c.S0 + 140);
            c.A0 = (uint)((int)c.A0 >> 31);
            memory.WriteU16(c.S0 + 2, (ushort)c.V1);
            c.V0 = memory.ReadU16(c.V0 + 6);
            // The followed entity's coordinates are also held in S1/S2, because the jitter below
            // changes +2/+6 and L_RestorePosition writes these saved values back.
            c.S1 = c.V1;
            c.S2 = c.V0;
            memory.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            if (c.A1 == 0)
            {
                // Shifts +2 and +6 each by (rand() & 15) - 8, a range of -8..+7, so the call below
                // sees a scattered position.
                c.RA = 0x801C775C;
                SoTN_main.rand(c, m);
                c.V1 = memory.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 15;
                c.V1 = c.V1 - 8;
                c.V1 = c.V1 + c.V0;
                memory.WriteU16(c.S0 + 2, (ushort)c.V1);
                c.RA = 0x801C7774;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 15;
                c.V1 = memory.ReadU16(c.S0 + 6);
                c.A3 = 2148073472; // 0x80090000
                c.A3 = c.A3 + 31656;
                c.V1 = c.V1 - 8;
                c.V1 = c.V1 + c.V0;
                memory.WriteU16(c.S0 + 6, (ushort)c.V1);
                // The word at 0x80097BA8 is compared signed. At 5 or more it is lowered by 5 and
                // the strike call runs. Below 5, only one strike is made, tracked by the count at
                // +132; once that count is non-zero, step 4 is set instead.
                c.V1 = memory.ReadU32(c.A3);
                c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.A1 = 52; // 0x34
                    c.A2 = 0;
                    c.V0 = c.V1 - 5;
                    memory.WriteU32(c.A3, c.V0);
                    c.RA = 0x801C77B8;
                    // 0x801BBDC0 is called with this entity, 52 and 0, then the function pointer
                    // at 0x8003C7DC is called with 0x665.
                    Dispatcher.Call(c, m, 0x801BBDC0);
                    c.V0 = 2147745792; // 0x80040000
                    c.V0 = memory.ReadU32(c.V0 - 14372); // 0x8003C7DC
                    c.A0 = 1637; // 0x665
                    c.RA = 0x801C77CC;
                    Dispatcher.Call(c, m, c.V0);
                    goto L_RestorePosition;
                }
                c.V0 = memory.ReadU32(c.S0 + 132);
                if (c.V0 != 0)
                {
                    c.V0 = 4; // 0x4
                }
                else
                {
                    c.V0 = 4; // 0x4
                    c.A0 = c.S0;
                    c.A1 = 52; // 0x34
                    c.A2 = 0;
                    c.RA = 0x801C77F4;
                    Dispatcher.Call(c, m, 0x801BBDC0);
                    c.V0 = 2147745792; // 0x80040000
                    c.V0 = memory.ReadU32(c.V0 - 14372); // 0x8003C7DC
                    c.A0 = 1637; // 0x665
                    c.RA = 0x801C7808;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU32(c.S0 + 132);
                    c.V0 = c.V0 + 1;
                    memory.WriteU32(c.S0 + 132, c.V0);
                    goto L_RestorePosition;
                }
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            }

        L_RestorePosition:
            c.V0 = memory.ReadU16(c.S0 + 124);
            memory.WriteU16(c.S0 + 2, (ushort)c.S1);
            memory.WriteU16(c.S0 + 6, (ushort)c.S2);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 124, (ushort)c.V0);
        }

    L_UpdatePrim:
        c.V1 = memory.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936; // 0x80080000
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        // Each of bytes +16, +17 and +18 drops by 4 while it is at least 4, since adding 252 wraps
        // to a subtraction in a byte; values 0..3 stay as they are. Starting from 0x80, +18
        // reaches 4 after 31 frames.
        c.V0 = memory.ReadU8(c.A2 + 16);
        c.V0 = (uint)((uint)c.V0 < 4 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = memory.ReadU8(c.A2 + 16);
            c.V0 = c.V0 + 252;
            memory.WriteU8(c.A2 + 16, (byte)c.V0);
        }
        c.V0 = memory.ReadU8(c.A2 + 17);
        c.V0 = (uint)((uint)c.V0 < 4 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = memory.ReadU8(c.A2 + 17);
            c.V0 = c.V0 + 252;
            memory.WriteU8(c.A2 + 17, (byte)c.V0);
        }
        c.V0 = memory.ReadU8(c.A2 + 18);
        c.V0 = (uint)((uint)c.V0 < 4 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = memory.ReadU8(c.A2 + 18);
            c.V0 = c.V0 + 252;
            memory.WriteU8(c.A2 + 18, (byte)c.V0);
        }
        // Once +18 is below 5, the 0x8 bit of the record's u16 +50 is set.
        c.V0 = memory.ReadU8(c.A2 + 18);
        c.V0 = (uint)((uint)c.V0 < 5 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.A2 + 50);
            c.V0 = c.V0 | 8;
            memory.WriteU16(c.A2 + 50, (ushort)c.V0);
        }
        // Copies the start point from +128/+130 into record +8/+10 and the current +2/+6 into
        // +20/+22.
        c.V0 = memory.ReadU16(c.S0 + 128);
        memory.WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 130);
        memory.WriteU16(c.A2 + 10, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 2);
        memory.WriteU16(c.A2 + 20, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 6);
        memory.WriteU16(c.A2 + 22, (ushort)c.V0);

    L_Return:
        c.RA = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;

    L_801C88AC:
        c.V0 = memory.ReadU32(c.S2 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936; // 0x80080000
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        goto L_ClearCount;

    L_801C88D8:
        c.S0 = memory.ReadU32(c.S2 + 124);
        c.S1 = 0;
        goto L_ClearLoop;

    L_801C88E4:
        c.S0 = memory.ReadU32(c.S2 + 128);
        c.S1 = 0;
        goto L_ClearLoop;

    L_801C88F0:
        c.S0 = memory.ReadU32(c.S2 + 132);
        c.S1 = 0;
        goto L_ClearLoop;

    L_801C88FC:
        c.S0 = memory.ReadU32(c.S2 + 136);

    L_ClearCount:
        c.S1 = 0;

    // Walks four linked records, clearing the 0x8 bit of u16 +50 in each with mask 0xFFF7 and
    // following the word at +0 to the next record. The count in S1 starts at 0, so exactly four
    // records are visited, and Interrupts.Poll runs once per pass.
    L_ClearLoop:
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU16(c.S0 + 50);
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 & 65527;
            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = (int)c.S1 < 4 ? 1u : 0;
            c.S0 = memory.ReadU32(c.S0);
        } while (c.V0 != 0);
        // Then increments the u16 at S2+140 and continues through the dispatcher at 0x801C8938.
        c.V0 = memory.ReadU16(c.S2 + 140);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S2 + 140, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        Dispatcher.Call(c, m, 0x801C8938);
    }
}
