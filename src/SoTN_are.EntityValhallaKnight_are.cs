/*
 * Runs one frame of an enemy's behaviour on the emulated MIPS context. The record pointer arrives
 * in A0 and stays in S2. The step halfword at +44 selects a branch, and many branches keep a
 * substep at +46 and a timer at +128. The branches spawn child records, move the record through
 * its horizontal velocity at +8, flip its facing flag at +20 and set the index at +86. Most paths
 * end in a shared tail that uses +86 to pick a 4-byte record and copies it into +16, +18, +70 and
 * +71 before the 64-byte frame is popped. The labels from L_801CAA14 on are reached only through
 * the step-5 address table and each other; they return 0 or 1 in V0 through their own
 * register-restore tail.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityValhallaKnight_are(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory at run time; any other IMemory implementation
            // makes this line throw InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // Opens a 64-byte frame: S0 to S4 and RA are spilled to SP+40..SP+60 and put back at
            // L_801CA944, while SP+16..SP+24 carry the fifth to seventh arguments for the call at
            // 2149317692.
            c.SP -= 64;
            mem.WriteU32(c.SP + 48, c.S2);
            // S2 holds the record pointer for the rest of the method because A0 is overwritten
            // with arguments before every call.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 60, c.RA);
            mem.WriteU32(c.SP + 56, c.S4);
            mem.WriteU32(c.SP + 52, c.S3);
            mem.WriteU32(c.SP + 44, c.S1);
            mem.WriteU32(c.SP + 40, c.S0);
            // Bit 256 of the flag word at +52 requests step 6. SetStep is called before the step
            // halfword at +44 is read, so the dispatch below sees whatever SetStep leaves there.
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V0 &= 256;
            if (c.V0 != 0)
            {
                c.A0 = 6;
                // RA is loaded with the emulated return address before each call, as the MIPS
                // calling convention modelled by CpuContext expects.
                c.RA = 2149351588;
                SetStep_are(c, m);
            }
            // The step at +44 is zero-extended, so the signed compares see 0 to 65535. Step 3
            // drops out of this if/else to the code after it, 0 goes to L_801C9DB8, 1 to
            // L_801C9F74, 2 to L_801C9F8C, 5 to L_801CA174, 6 to L_801CA08C and 255 to L_801CA94C.
            // Step 4 and every other value go straight to the tail at L_801CA464.
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = 3;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)4 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < (int)4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
                        goto L_801C9F74;
                    }
                    c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        goto L_801C9F8C;
                    }
                    if (c.V1 != 0)
                    {
                        goto L_801CA464;
                    }
                    goto L_801C9DB8;
                }
                c.V0 = 6;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)7 ? 1 : 0);
                    goto L_801CA08C;
                }
                c.V0 = (uint)((int)c.V1 < (int)7 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 5;
                }
                else
                {
                    c.V0 = 5;
                    if (c.V1 != c.V0)
                    {
                        goto L_801CA464;
                    }
                    goto L_801CA174;
                }
                c.V0 = 255;
                if (c.V1 != c.V0)
                {
                    goto L_801CA464;
                }
                goto L_801CA94C;
            // Step 0 initialises the record from the data block at A0 and then falls through into
            // step 1 in the same call.
            L_801C9DB8:
                c.A0 = 2149056512;
                c.A0 += 2940;
                // S1 and S2+376 are the two 188-byte slots after this record, and both children of
                // kind 48 are created there. Their +48 fields, S2+236 and S2+424, are set to 0 and
                // 1 so the two children differ.
                c.S1 = c.S2 + 188;
                c.RA = 2149351716;
                InitializeEntity_are(c, m);
                c.A0 = 48;
                c.S0 = 1;
                // +86 is the index read by the tail at L_801CA464; 1 selects the first 4-byte
                // record there.
                mem.WriteU16(c.S2 + 86, (ushort)c.S0);
                // +132 stores the sum of +2 and the global halfword at 2147942400+12430. Steps 2
                // and 5 later rebuild the same sum and compare it with this value to measure how
                // far the record has moved.
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 12430);
                c.V1 = mem.ReadU16(c.S2 + 2);
                c.A1 = c.S1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S2 + 132, (ushort)c.V0);
                c.RA = 2149351756;
                CreateEntityFromCurrentEntity_are(c, m);
                c.A0 = 48;
                c.A1 = c.S2 + 376;
                mem.WriteU16(c.S2 + 236, (ushort)(0 & 0xFFFF));
                // The first child's pointer is kept at +96 and +92 is cleared, before the second
                // child is created.
                mem.WriteU32(c.S2 + 96, c.S1);
                mem.WriteU32(c.S2 + 92, 0);
                c.RA = 2149351780;
                CreateEntityFromCurrentEntity_are(c, m);
                mem.WriteU16(c.S2 + 424, (ushort)(c.S0 & 0xFFFF));
            // Step 1 waits until bit 0 of the result from the routine at 2149302012 is set, then
            // chooses a facing and moves to step 2.
            L_801C9F74:
                c.A0 = 2149056512;
                c.A0 += 8732;
                c.RA = 2149351800;
                Dispatcher.Call(c, m, 2149302012);
                c.V0 &= 1;
                if (c.V0 == 0) goto L_801CA464;
                c.RA = 2149351820;
                // The facing halfword at +20 is written twice. The second write, bit 0 of the
                // halfword at +48, is the value that remains.
                GetSideToPlayer_are(c, m);
                c.A0 = 2;
                c.V1 = mem.ReadU16(c.S2 + 48);
                c.V0 &= 1;
                mem.WriteU16(c.S2 + 20, (ushort)(c.V0 & 0xFFFF));
                c.V1 &= 1;
                mem.WriteU16(c.S2 + 20, (ushort)(c.V1 & 0xFFFF));
                c.RA = 2149351848;
                SetStep_are(c, m);
                goto L_801CA464;
            // Step 2: on its first pass (substep 0) the timer at +128 is set to 128 and the
            // substep moves to 1, so the setup runs once.
            L_801C9F8C:
                c.V0 = mem.ReadU16(c.S2 + 46);
                if (c.V0 != 0)
                {
                    c.V1 = 128;
                }
                else
                {
                    c.V1 = 128;
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    mem.WriteU16(c.S2 + 128, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
                }
                c.A0 = 2149056512;
                c.A0 += 8768;
                c.A1 = c.S2;
                c.RA = 2149351904;
                // AnimateEntity is called with the record in A1; a zero result plays effect 1817
                // through PlaySfxPositional.
                AnimateEntity_are(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = 1817;
                    c.RA = 2149351920;
                    PlaySfxPositional_are(c, m);
                }
                c.A0 = 2149056512;
                c.A0 += 8748;
                c.RA = 2149351936;
                // The result of UnkCollisionFunc2 is parked in A0 because V0 is reused for the
                // velocity; it is tested against 128 after the velocity is stored.
                UnkCollisionFunc2_are(c, m);
                c.V1 = mem.ReadU16(c.S2 + 20);
                c.A0 = c.V0;
                // The horizontal velocity at +8 becomes 0x28000 (163840) when +20 is 0. Otherwise
                // 4294770688, which is -196608, ORed with 32768 gives -163840.
                if (c.V1 == 0)
                {
                    c.V0 = 65536 * 2;
                }
                else
                {
                    c.V0 = 65536 * 2;
                    c.V0 = 4294770688 & 0xFFFFFFFF;
                }
                c.V0 = c.V0 | 32768;
                mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 128;
                // A collision result of exactly 128 switches to step 5, and the substep is then
                // forced to 2.
                if (c.A0 == c.V0)
                {
                    c.A0 = 5;
                    c.RA = 2149351984;
                    SetStep_are(c, m);
                    c.V0 = 2;
                    mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
                }
                // Travel check: V1 = signed +2 plus the signed global halfword. With +20 nonzero
                // the code at L_801CA0B4 computes +132 minus V1; otherwise L_801CA0C4 computes V1
                // minus +132. L_801CA0D0 moves to step 3 once that difference is at least 113; for
                // example +132 = 300 and a sum of 413 with +20 = 0 gives exactly 113.
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
                c.V1 = 2147942400;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430);
                c.A0 = mem.ReadU16(c.S2 + 20);
                if (c.A0 != 0)
                {
                    c.V1 = c.V0 + c.V1;
                    goto L_801CA0B4;
                }
                c.V1 = c.V0 + c.V1;
                goto L_801CA0C4;
            }
            // Step 3 plays effect 1816 once, on the pass where the substep is still 0, then slows
            // down and turns around.
            c.V0 = mem.ReadU16(c.S2 + 46);
            if (c.V0 == 0)
            {
                c.A0 = 1816;
                c.RA = 2149352052;
                PlaySfxPositional_are(c, m);
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
            }
            c.A0 = 2149056512;
            c.A0 += 8748;
            c.RA = 2149352084;
            UnkCollisionFunc2_are(c, m);
            // Velocity decays by 1/32 per pass. Adding 31 to a negative value before the
            // arithmetic shift makes the division truncate toward zero. For example 163840 loses
            // 5120 and becomes 158720, while -163840 becomes -158720.
            c.A0 = mem.ReadU32(c.S2 + 8);
            if ((int)c.A0 >= 0)
            {
                c.V0 = c.A0;
            }
            else
            {
                c.V0 = c.A0;
                c.V0 = c.A0 + 31;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            // The routine at 2149317692 runs only when the signed halfword at +82 is 0; the new
            // velocity is stored either way.
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 82);
            c.V0 = c.A0 - c.V0;
            if (c.V1 != 0)
            {
                mem.WriteU32(c.S2 + 8, c.V0);
            }
            else
            {
                mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 20);
                // Arguments are the record, 5, 3 and a signed 4 in A3, with 40, 0 and the opposite
                // signed 4 on the stack at SP+16, SP+20 and SP+24. With +20 nonzero A3 is -4
                // (4294967292) and the last stack argument is 4; otherwise the signs swap.
                if (c.V0 == 0)
                {
                    c.A0 = c.S2;
                }
                else
                {
                    c.A0 = c.S2;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 4294967292;
                    c.V0 = 40;
                    mem.WriteU32(c.SP + 16, c.V0);
                    c.V0 = 4;
                    goto L_801CA0E0;
                }
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4;
                c.V0 = 40;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = 4294967292;
            L_801CA0E0:
                mem.WriteU32(c.SP + 20, 0);
                mem.WriteU32(c.SP + 24, c.V0);
                c.RA = 2149352204;
                Dispatcher.Call(c, m, 2149317692);
            }
            c.A0 = 2149056512;
            c.A0 += 8780;
            c.A1 = c.S2;
            c.RA = 2149352220;
            // When AnimateEntity returns 0, the facing bit at +20 is toggled by XOR with 1 and the
            // next step is chosen; a nonzero result leaves for the tail.
            AnimateEntity_are(c, m);
            if (c.V0 != 0) goto L_801CA464;
            c.V0 = mem.ReadU16(c.S2 + 20);
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S2 + 20, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 2147942400;
            // If the global word at 2147745792+13284 is 0, the distance test is skipped and +86
            // becomes 6 before returning to step 2.
            c.V0 = mem.ReadU32(c.V0 + 13284);
            if (c.V0 == 0)
            {
                c.V0 = 6;
            }
            else
            {
                c.V0 = 6;
                c.RA = 2149352272;
                // With that word nonzero, a player X distance below 128 sets +86 to 1 and moves to
                // step 5 instead. Otherwise +86 is set to 6 and L_801CA16C returns to step 2.
                GetDistanceToPlayerX_are(c, m);
                c.V0 = (uint)((int)c.V0 < (int)128 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 86, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = 5;
                    c.RA = 2149352296;
                    SetStep_are(c, m);
                    goto L_801CA464;
                }
                c.V0 = 6;
            }
            mem.WriteU16(c.S2 + 86, (ushort)(c.V0 & 0xFFFF));
            goto L_801CA16C;
        L_801CA174:
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = (uint)(c.V1 < (uint)6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_801CA464;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 21980);
            // Each address loaded from the table is matched against the addresses of the handlers
            // below, using nested range checks, and control jumps to that label.
            uint target = c.V0;
            if (target <= 2149354976)
            {
                if (target <= 2149352588)
                {
                    if (target == 2149352360) goto L_801CA38C;
                    if (target == 2149352408) goto L_801CA3C4;
                    if (target == 2149352588) goto L_801CA4D4;
                }
                else if (target <= 2149352732)
                {
                    if (target == 2149352640) goto L_801CA3FC;
                    if (target == 2149352732) goto L_801CA420;
                }
                else
                {
                    if (target == 2149352904) goto L_801CA444;
                    if (target == 2149354976) goto L_801CAA14;
                }
            }
            else if (target <= 2149355888)
            {
                if (target == 2149355740) goto L_801CAD18;
                if (target == 2149355832) goto L_801CAD34;
                if (target == 2149355888) goto L_801CAD70;
            }
            else if (target <= 2149356328)
            {
                if (target == 2149356172) goto L_801CAE4C;
                if (target == 2149356328) goto L_801CAF00;
            }
            else
            {
                if (target == 2149356656) goto L_801CB050;
                if (target == 2149356920) goto L_801CB144;
            }
            // An address that matches none of the listed values is run through Dispatcher.Call,
            // and the method returns directly afterward without the shared tail.
            Dispatcher.Call(c, m, c.V0);
            return;
        L_801CA38C:
            c.V0 = mem.ReadU16(c.S2 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 4294770688 & 0xFFFFFFFF;
            }
            else
            {
                c.V0 = 4294770688 & 0xFFFFFFFF;
                c.V0 = 65536 * 2;
            }
            c.V0 = c.V0 | 32768;
            mem.WriteU32(c.S2 + 8, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V1 = 16;
            mem.WriteU16(c.S2 + 128, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
        L_801CA3C4:
            c.A0 = 2149056512;
            c.A0 += 8756;
            c.A1 = c.S2;
            c.RA = 2149352424;
            AnimateEntity_are(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 1817;
                c.RA = 2149352440;
                PlaySfxPositional_are(c, m);
            }
            c.A0 = 2149056512;
            c.A0 += 8748;
            c.RA = 2149352456;
            UnkCollisionFunc2_are(c, m);
            // While the signed timer at +128 is nonzero it is decremented. Once it is 0, a player
            // X distance below 80 sets the substep to 2; either way the travel check follows.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128);
            if (c.V0 != 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.RA = 2149352480;
                GetDistanceToPlayerX_are(c, m);
                c.V0 = (uint)((int)c.V0 < (int)80 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 2;
                    goto L_801CA42C;
                }
                c.V0 = 2;
                mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
                goto L_801CA42C;
            }
            c.V0 = c.V1 - 1;
            mem.WriteU16(c.S2 + 128, (ushort)(c.V0 & 0xFFFF));
        // This reuses the step-2 travel check: the jumps to L_801CA0B4 and L_801CA0C4 pick the
        // sign of the difference from +132 by the facing bit, and 113 or more moves to step 3.
        L_801CA42C:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.V1 = 2147942400;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430);
            c.A0 = mem.ReadU16(c.S2 + 20);
            if (c.A0 == 0)
            {
                c.V1 = c.V0 + c.V1;
                goto L_801CA0C4;
            }
            c.V1 = c.V0 + c.V1;
        L_801CA0B4:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V1 = c.V0 - c.V1;
            goto L_801CA0D0;
        L_801CA0C4:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V1 = c.V1 - c.V0;
        L_801CA0D0:
            c.V0 = (uint)((int)c.V1 < (int)113 ? 1 : 0);
            if (c.V0 != 0) goto L_801CA464;
            c.A0 = 3;
            c.RA = 2149352580;
            SetStep_are(c, m);
            goto L_801CA464;
        L_801CA4D4:
            c.V1 = mem.ReadU16(c.S2 + 20);
            c.V0 = 4294770688 & 0xFFFFFFFF;
            mem.WriteU32(c.S2 + 12, c.V0);
            if (c.V1 == 0)
            {
                c.V0 = (65536 * 3);
            }
            else
            {
                c.V0 = (65536 * 3);
                c.V0 = 4294705152 & 0xFFFFFFFF;
            }
            c.V0 = c.V0 | 32768;
            mem.WriteU32(c.S2 + 8, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V1 = 15;
            mem.WriteU16(c.S2 + 86, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
        L_801CA3FC:
            c.A0 = 2149056512;
            c.A0 += 8732;
            c.RA = 2149352656;
            Dispatcher.Call(c, m, 2149302012);
            // V1 becomes 0xFFFF4000, which is -49152 when signed. Each pass subtracts 10240 from
            // +12. If the result is above -49152, +86 is set to 16; for example -32768 becomes
            // -43008, which passes the test.
            c.V1 = 4294901760 & 0xFFFFFFFF;
            c.V0 = mem.ReadU32(c.S2 + 12);
            c.V1 = c.V1 | 16384;
            c.V0 = c.V0 - 10240;
            c.V1 = (uint)(int)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0)
            {
                mem.WriteU32(c.S2 + 12, c.V0);
            }
            else
            {
                mem.WriteU32(c.S2 + 12, c.V0);
                c.V0 = 16;
                mem.WriteU16(c.S2 + 86, (ushort)(c.V0 & 0xFFFF));
            }
            // When the stored +12 is above 49152 (signed), +86 becomes 17 and the substep
            // advances. Otherwise the pass ends at the tail with no further change.
            c.V1 = mem.ReadU32(c.S2 + 12);
            c.V0 = 49152;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = 17;
                goto L_801CA464;
            }
            c.V1 = 17;
            c.V0 = mem.ReadU16(c.S2 + 46);
            mem.WriteU16(c.S2 + 86, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
            goto L_801CA464;
        L_801CA420:
            c.A0 = 2149056512;
            c.A0 += 8732;
            c.RA = 2149352748;
            Dispatcher.Call(c, m, 2149302012);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) goto L_801CA464;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1607;
            c.RA = 2149352780;
            Dispatcher.Call(c, m, c.V0);
            // Same argument set as in step 3: the signs of A3 and the value at SP+24 follow the
            // facing bit at +20.
            c.V0 = mem.ReadU16(c.S2 + 20);
            if (c.V0 == 0)
            {
                c.A0 = c.S2;
            }
            else
            {
                c.A0 = c.S2;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4294967292;
                c.V0 = 40;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = 4;
                goto L_801CA5B0;
            }
            c.A1 = 5;
            c.A2 = 3;
            c.A3 = 4;
            c.V0 = 40;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 4294967292;
        L_801CA5B0:
            mem.WriteU32(c.SP + 20, 0);
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149352860;
            Dispatcher.Call(c, m, 2149317692);
            // The velocity is set to 163840, or to -163840 when +20 is nonzero. SetSubStep(5) then
            // chooses the next handler.
            c.V0 = mem.ReadU16(c.S2 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 4294770688 & 0xFFFFFFFF;
            }
            else
            {
                c.V0 = 4294770688 & 0xFFFFFFFF;
                c.V0 = 65536 * 2;
            }
            c.V0 = c.V0 | 32768;
            mem.WriteU32(c.S2 + 8, c.V0);
            c.A0 = 5;
            c.RA = 2149352896;
            SetSubStep_are(c, m);
            goto L_801CA464;
        L_801CA444:
            c.A0 = 2149056512;
            c.A0 += 8748;
            c.RA = 2149352920;
            UnkCollisionFunc2_are(c, m);
            c.A0 = 2149056512;
            c.A0 += 8792;
            c.A1 = c.S2;
            c.RA = 2149352936;
            AnimateEntity_are(c, m);
            if (c.V0 != 0) goto L_801CA464;
        L_801CA16C:
            c.A0 = 2;
            c.RA = 2149352952;
            SetStep_are(c, m);
            goto L_801CA464;
        L_801CA08C:
            c.S0 = 0;
            c.S4 = 2148007936;
            c.S4 = c.S4 - 10152;
            c.S3 = 0;
            // S0 counts 0 to 2, and S3 steps by 4 through halfword pairs at 2149056512+8936. A
            // failed AllocEntity (V0 = 0) skips the setup for that pass, but the count still
            // advances.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 2149352988;
                AllocEntity_are(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 2149353012;
                    CreateEntityFromEntity_are(c, m);
                    // The table's X offset is subtracted from the child's +2 when +20 is nonzero
                    // and added when it is 0, so the pattern is mirrored by facing. The Y offset
                    // at +8938 is always added to +6, and +48 is set to 3.
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.At = 2149056512;
                        c.At += c.S3;
                        c.V1 = mem.ReadU16(c.At + 8936);
                        c.V0 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.At = 2149056512;
                        c.At += c.S3;
                        c.V1 = mem.ReadU16(c.At + 8936);
                        c.V0 = c.V0 + c.V1;
                    }
                    mem.WriteU16(c.S1 + 2, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S1 + 6);
                    c.At = 2149056512;
                    c.At += c.S3;
                    c.A0 = mem.ReadU16(c.At + 8938);
                    c.V1 = 3;
                    mem.WriteU16(c.S1 + 48, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S1 + 6, (ushort)(c.V0 & 0xFFFF));
                }
                c.S0 = c.S0 + 1;
                c.V0 = (uint)(int)((int)c.S0 < (int)3 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S3 = c.S3 + 4;
            }
            c.S3 = c.S3 + 4;
            // S3 is reloaded with the range start, which makes the earlier S3 += 4 irrelevant. A0
            // must be restored to S3 before each AllocEntity, because a successful pass overwrites
            // it with 49.
            c.S0 = 0;
            c.S3 = 2148007936;
            c.S3 = c.S3 - 10152;
            c.A0 = c.S3;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016;
                c.RA = 2149353152;
                AllocEntity_are(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 49;
                }
                else
                {
                    c.A0 = 49;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 2149353176;
                    CreateEntityFromEntity_are(c, m);
                    // Each kind-49 child gets its loop index 0 to 12 at +48 and copies this
                    // record's facing (+20) and both 32-bit velocity words (+8 and +12).
                    mem.WriteU16(c.S1 + 48, (ushort)(c.S0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    mem.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU32(c.S2 + 8);
                    mem.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = mem.ReadU32(c.S2 + 12);
                    mem.WriteU32(c.S1 + 12, c.V0);
                }
                c.S0 = c.S0 + 1;
                c.V0 = (uint)(int)((int)c.S0 < (int)13 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1620;
            c.RA = 2149353252;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S2;
            c.RA = 2149353260;
            // After DestroyEntity the jump goes straight to the register restore, so the tail at
            // L_801CA464 never touches this record again.
            DestroyEntity_are(c, m);
            goto L_801CA944;
        L_801CA94C:
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 86);
            c.A0 = 2149253120;
            c.A0 += 21964;
            c.RA = 2149353288;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472;
            // Bit 128 raises +86 by one and latches bit 0 of +48, so holding the bit over several
            // frames counts once. Clearing bit 128 clears the latch. If the latch is already set,
            // the method jumps to the tail and skips the bit-32 check.
            c.V0 = mem.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 128;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 48);
                if (c.V0 != 0) goto L_801CA464;
                c.V0 = mem.ReadU16(c.S2 + 86);
                c.V1 = mem.ReadU16(c.S2 + 48);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                mem.WriteU16(c.S2 + 86, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S2 + 48, (ushort)(c.V1 & 0xFFFF));
            }
            else
            {
                mem.WriteU16(c.S2 + 48, (ushort)(0 & 0xFFFF));
            }
            c.V0 = 2148073472;
            c.V0 = mem.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 32;
            // Bit 32 lowers +86 by one in the same way, using +46 as its latch.
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 46);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 86);
                    c.V1 = mem.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    mem.WriteU16(c.S2 + 86, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S2 + 46, (ushort)(c.V1 & 0xFFFF));
                }
            }
            else
            {
                mem.WriteU16(c.S2 + 46, (ushort)(0 & 0xFFFF));
            }
        L_801CA464:
            c.A0 = mem.ReadU16(c.S2 + 86);
            c.V1 = 2149056512;
            c.V1 = c.V1 + 8808;
            c.V0 = c.A0 - 11;
            c.V0 = (uint)(c.V0 < (uint)2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A0 - 13;
            }
            else
            {
                c.V0 = c.A0 - 13;
                c.V1 += 4;
            }
            c.V0 = (uint)(c.V0 < (uint)2 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 += 8;
            }
            // The first two bytes are sign-extended with the shift pair and stored as halfwords at
            // +16 and +18. The last two are copied unchanged into the bytes at +70 and +71.
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S2 + 16, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S2 + 18, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU8(c.V1);
            mem.WriteU8(c.S2 + 70, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.V1 + 1);
            mem.WriteU8(c.S2 + 71, (byte)(c.V0 & 0xFF));
        L_801CA944:
            c.RA = mem.ReadU32(c.SP + 60);
            c.S4 = mem.ReadU32(c.SP + 56);
            c.S3 = mem.ReadU32(c.SP + 52);
            c.S2 = mem.ReadU32(c.SP + 48);
            c.S1 = mem.ReadU32(c.SP + 44);
            c.S0 = mem.ReadU32(c.SP + 40);
            c.SP = c.SP + 64;
            return;
        L_801CAA14:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 86);
            c.A0 = 4;
            c.V0 = c.V0 << 2;
            c.At = 2149253120;
            c.At += c.V0;
            c.S1 = mem.ReadU32(c.At - 6540);
            c.S3 = 2149056512;
            c.S3 = mem.ReadU16(c.S3 + 2994);
            c.A1 = (uint)(short)mem.ReadU16(c.S1);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = c.A1 << 1;
            c.RA = 2149355032;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // The result is sign-extended from 16 bits. -1 goes to L_801CAD28, which returns 1
            // without changing the substep.
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L_801CAD28;
            }
            // The index is scaled by 52 with shifts and adds: 2i, 3i, 12i, 13i, then 52i. For
            // example i = 2 gives 104, added to 2148007936+28652 to address the first node.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.S1 = c.S1 + 2;
            // The index goes to +100, the node pointer to +132, and bit 0x800000 (65536*128) is
            // set in the flag word at +52.
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 = (65536 * 128);
            mem.WriteU32(c.S2 + 100, c.A1);
            mem.WriteU32(c.S2 + 132, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                mem.WriteU32(c.S2 + 52, c.V0);
            }
            else
            {
                mem.WriteU32(c.S2 + 52, c.V0);
                // Each node consumes a run of halfwords from S1: X offset, Y offset, width,
                // height, a base added to S3, a value added to +90, and then the per-corner bytes.
                // The loop ends when the node reached through two pointer loads is 0.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149355120;
                    UnkPolyFunc2_are(c, m);
                    c.V0 = mem.ReadU32(c.S0);
                    c.V1 = mem.ReadU16(c.S2 + 2);
                    mem.WriteU16(c.V0 + 20, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    if (c.V0 == 0)
                    {
                        c.S1 = c.S1 + 2;
                    }
                    else
                    {
                        c.S1 = c.S1 + 2;
                        c.V0 = mem.ReadU32(c.S0);
                        // The X offset is subtracted from the record's +2 when +20 is nonzero and
                        // added when it is 0, so the shape mirrors with facing.
                        c.A0 = mem.ReadU16(c.S1);
                        c.V1 = mem.ReadU16(c.V0 + 20);
                        c.S1 = c.S1 + 2;
                        c.V1 = c.V1 - c.A0;
                        goto L_801CAB58;
                    }
                    c.V0 = mem.ReadU32(c.S0);
                    c.A0 = mem.ReadU16(c.S1);
                    c.V1 = mem.ReadU16(c.V0 + 20);
                    c.S1 = c.S1 + 2;
                    c.V1 = c.V1 + c.A0;
                L_801CAB58:
                    mem.WriteU16(c.V0 + 20, (ushort)(c.V1 & 0xFFFF));
                    c.A0 = mem.ReadU16(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = mem.ReadU16(c.S2 + 6);
                    c.V1 = mem.ReadU32(c.S0);
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.V1 + 10, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = mem.ReadU32(c.S0);
                    c.V0 = mem.ReadU16(c.S1);
                    mem.WriteU16(c.V1 + 28, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    if (c.V0 == 0)
                    {
                        c.S1 = c.S1 + 2;
                    }
                    else
                    {
                        // Half the signed width at +28 is applied to the X at +20. Adding the sign
                        // bit before the shift rounds toward zero, so a width of -5 gives -2 and 5
                        // gives 2; the half is subtracted when +20 is nonzero.
                        c.S1 = c.S1 + 2;
                        c.A0 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU16(c.A0 + 28);
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.A0 + 20);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 - c.V1;
                        goto L_801CABDC;
                    }
                    c.A0 = mem.ReadU32(c.S0);
                    c.V0 = mem.ReadU16(c.A0 + 28);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.A0 + 20);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                L_801CABDC:
                    mem.WriteU16(c.A0 + 20, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = mem.ReadU32(c.S0);
                    c.V0 = mem.ReadU16(c.S1);
                    // The height goes to +30, and half of it, rounded the same way, is added to
                    // the Y at +10.
                    mem.WriteU16(c.V1 + 30, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = mem.ReadU32(c.S0);
                    c.V0 = mem.ReadU16(c.A0 + 30);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.A0 + 10);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.A0 + 10, (ushort)(c.V0 & 0xFFFF));
                    // Node +14 gets S3 plus the table value, plus 2 more when the record's +48 is
                    // nonzero.
                    c.V0 = mem.ReadU16(c.S1);
                    c.V1 = c.S3 + c.V0;
                    mem.WriteU16(c.S0 + 14, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S2 + 48);
                    if (c.V0 == 0)
                    {
                        c.S1 = c.S1 + 2;
                    }
                    else
                    {
                        c.S1 = c.S1 + 2;
                        c.V0 = c.V1 + 2;
                        mem.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
                    }
                    // The sum V of +90 and the next table value gives node +26 = (V & 0xFFFF) >>
                    // 2. Bits 0 and 1 of V each give 127 or 0, computed as (b << 7) - b, and these
                    // are added to the corner bytes; V = 3 adds 127 to both, V = 2 only to the
                    // second set.
                    c.V1 = mem.ReadU16(c.S2 + 90);
                    c.V0 = mem.ReadU16(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.V1 & 1;
                    c.V0 = c.A0 << 7;
                    c.A1 = c.V0 - c.A0;
                    c.V0 = c.V1 & 65535;
                    c.V0 = c.V0 >> 2;
                    c.V1 = c.V1 & 2;
                    c.V1 = c.V1 >> 1;
                    mem.WriteU16(c.S0 + 26, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = c.V1 << 7;
                    c.A0 = mem.ReadU16(c.S2 + 20);
                    // With +20 nonzero, the three bytes are written to the pairs 48/24, 25/13 and
                    // 36/12; with +20 at 0 the order is 36/12, 25/13 and 48/24, which swaps the
                    // two outer pairs. The fourth byte always goes to 49/37.
                    if (c.A0 == 0)
                    {
                        c.V1 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V1 = c.V0 - c.V1;
                        c.V0 = mem.ReadU8(c.S1);
                        c.S1 = c.S1 + 2;
                        c.V0 = c.V0 + c.A1;
                        mem.WriteU8(c.S0 + 48, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
                        c.V0 = mem.ReadU8(c.S1);
                        c.S1 = c.S1 + 2;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S0 + 13, (byte)(c.V0 & 0xFF));
                        c.V0 = mem.ReadU8(c.S1);
                        c.S1 = c.S1 + 2;
                        c.V0 = c.V0 + c.A1;
                        mem.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
                        goto L_801CACE4;
                    }
                    c.V0 = mem.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
                    mem.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
                    c.V0 = mem.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
                    mem.WriteU8(c.S0 + 13, (byte)(c.V0 & 0xFF));
                    c.V0 = mem.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU8(c.S0 + 48, (byte)(c.V0 & 0xFF));
                    mem.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
                L_801CACE4:
                    c.V0 = mem.ReadU8(c.S1);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU8(c.S0 + 49, (byte)(c.V0 & 0xFF));
                    mem.WriteU8(c.S0 + 37, (byte)(c.V0 & 0xFF));
                    // Node +50 is set to 2 and node +38 to the record's +36 plus 2.
                    c.V1 = mem.ReadU16(c.S2 + 36);
                    c.V0 = 2;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = c.V1 + 2;
                    mem.WriteU16(c.S0 + 38, (ushort)(c.V1 & 0xFFFF));
                    c.S0 = mem.ReadU32(c.S0);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 2;
                }
                c.S1 = c.S1 + 2;
            }
            // After the loop the pointer at 2147745792-14372 is called with 1627. The substep is
            // then advanced at L_801CADAC and 0 is returned.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1627;
            c.RA = 2149355732;
            Dispatcher.Call(c, m, c.V0);
            goto L_801CADAC;
        L_801CAD18:
            c.S0 = mem.ReadU32(c.S2 + 132);
            if (c.S0 == 0)
            {
                c.V1 = 0;
            }
            else
            {
                c.V1 = 0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.S0 + 43);
                    c.V0 = c.V0 & 8;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149355784;
                        AxeKnightUnkFunc1_are(c, m);
                        c.V1 = 1;
                    }
                    c.S0 = mem.ReadU32(c.S0);
                    c.S0 = mem.ReadU32(c.S0);
                }
                while (c.S0 != 0);
            }
            // If any node was handled, 0 is returned. An empty chain or one with no flagged node
            // reaches L_801CAD28 and returns 1.
            c.V0 = c.V1 & 255;
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_801CB14C;
            }
            c.V0 = 0;
        L_801CAD28:
            Interrupts.Poll(c, m);
            c.V0 = 1;
            goto L_801CB14C;
        L_801CAD34:
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149355848;
            AllocEntity_are(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 53;
            }
            else
            {
                c.A0 = 53;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149355872;
                CreateEntityFromEntity_are(c, m);
            }
            c.A0 = 1685;
            c.RA = 2149355880;
            PlaySfxPositional_are(c, m);
            goto L_801CADAC;
        L_801CAD70:
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 2;
            c.RA = 2149355912;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L_801CAD28;
            }
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 = (65536 * 128);
            mem.WriteU32(c.S2 + 100, c.A1);
            mem.WriteU32(c.S2 + 132, c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52, c.V0);
            c.RA = 2149355992;
            UnkPolyFunc2_are(c, m);
            // The node's corner bytes are set directly. +36 reuses the 0 just written to +12, and
            // +48 reuses the 63 just written to +24.
            mem.WriteU8(c.S0 + 12, (byte)(0 & 0xFF));
            c.V1 = mem.ReadU8(c.S0 + 12);
            c.V0 = 26;
            mem.WriteU16(c.S0 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 413;
            mem.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 63;
            mem.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
            c.A0 = mem.ReadU8(c.S0 + 24);
            c.V0 = 192;
            mem.WriteU8(c.S0 + 13, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
            c.V0 = 255;
            mem.WriteU8(c.S0 + 37, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 49, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 36, (byte)(c.V1 & 0xFF));
            mem.WriteU8(c.S0 + 48, (byte)(c.A0 & 0xFF));
            c.V1 = mem.ReadU16(c.S2 + 36);
            c.V0 = 55;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 8;
            // Node byte +43 gets 8, the bit that L_801CAD18 tests. Sizes at +28 and +30 start at
            // 0, byte +42 starts at 128 and the pass counter at +136 is cleared.
            mem.WriteU8(c.S0 + 43, (byte)(c.V0 & 0xFF));
            c.V1 = c.V1 + 2;
            mem.WriteU16(c.S0 + 38, (ushort)(c.V1 & 0xFFFF));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.V1 + 20, (ushort)(c.V0 & 0xFFFF));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.V1 + 10, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU32(c.S0);
            mem.WriteU16(c.V0 + 28, (ushort)(0 & 0xFFFF));
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = 1650;
            mem.WriteU16(c.V0 + 30, (ushort)(0 & 0xFFFF));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 128;
            mem.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S2 + 136, (byte)(0 & 0xFF));
            c.RA = 2149356164;
            PlaySfxPositional_are(c, m);
            goto L_801CADAC;
        L_801CAE4C:
            c.V0 = mem.ReadU8(c.S2 + 136);
            c.V0 = (uint)(c.V0 < (uint)7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S0 = mem.ReadU32(c.S2 + 132);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V1 + 28);
                c.V0 = c.V0 + 14;
                mem.WriteU16(c.V1 + 28, (ushort)(c.V0 & 0xFFFF));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V1 + 30);
                c.V0 = c.V0 + 14;
                mem.WriteU16(c.V1 + 30, (ushort)(c.V0 & 0xFFFF));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU8(c.V1 + 42);
                c.A0 = c.S0;
                // Adding 252 to a byte lowers it by 4, modulo 256.
                c.V0 = c.V0 + 252;
                mem.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
                c.RA = 2149356276;
                UnkPrimHelper_are(c, m);
            }
            c.V0 = mem.ReadU8(c.S2 + 136);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S2 + 136, (byte)(c.V0 & 0xFF));
            c.V0 = c.V0 & 255;
            c.V0 = (uint)(c.V0 < (uint)11 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_801CB14C;
            }
            c.V0 = 0;
        L_801CADAC:
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
            goto L_801CB144;
        L_801CAF00:
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 28);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.V1 + 28, (ushort)(c.V0 & 0xFFFF));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 30);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.V1 + 30, (ushort)(c.V0 & 0xFFFF));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU8(c.V1 + 42);
            c.A0 = c.S0;
            c.V0 = c.V0 + 252;
            mem.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
            c.RA = 2149356412;
            UnkPrimHelper_are(c, m);
            // The multiply by 0xCCCCCCCD with the high word shifted right by 2 yields the global
            // word at 2147745792-13928 divided by 5, rounded down. Multiplying back by 5 and
            // comparing makes the spawn run only when that word is a multiple of 5, for example 35
            // but not 36.
            c.V0 = 3435921408;
            c.A0 = 2147745792;
            c.A0 = mem.ReadU32(c.A0 - 13928);
            c.V0 = c.V0 | 52429;
            ulong product = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 2;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            if (c.A0 == c.V0)
            {
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149356472;
                AllocEntity_are(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 6;
                }
                else
                {
                    c.A0 = 6;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149356496;
                    CreateEntityFromEntity_are(c, m);
                    c.RA = 2149356504;
                    // Each Random_are result is masked to 0..31 and 16 is subtracted, so the
                    // kind-6 child is placed -16 to +15 from its spawn X and Y.
                    Random_are(c, m);
                    c.V1 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 & 31;
                    c.V1 = c.V1 - 16;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 2, (ushort)(c.V1 & 0xFFFF));
                    c.RA = 2149356528;
                    Random_are(c, m);
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 & 31;
                    c.V1 = c.V1 - 16;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 6, (ushort)(c.V1 & 0xFFFF));
                }
            }
            // At a count of 39 the counter is reset and effect 1685 plays. The substep advances,
            // and the node gets +50 = 119, sizes of 8 and byte +42 = 64.
            c.V0 = mem.ReadU8(c.S2 + 136);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S2 + 136, (byte)(c.V0 & 0xFF));
            c.V0 = c.V0 & 255;
            c.V0 = (uint)(c.V0 < (uint)39 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_801CB14C;
            }
            c.V0 = 0;
            c.A0 = 1685;
            mem.WriteU8(c.S2 + 136, (byte)(0 & 0xFF));
            c.RA = 2149356592;
            PlaySfxPositional_are(c, m);
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 119;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = 8;
            mem.WriteU16(c.V0 + 28, (ushort)(c.V1 & 0xFFFF));
            c.V0 = mem.ReadU32(c.S0);
            mem.WriteU16(c.V0 + 30, (ushort)(c.V1 & 0xFFFF));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 64;
            mem.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
            goto L_801CB144;
        L_801CB050:
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0)
            {
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149356696;
                AllocEntity_are(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149356720;
                    CreateEntityFromEntity_are(c, m);
                    c.RA = 2149356728;
                    Random_are(c, m);
                    // The child's X moves by -8 to +7 (Random & 15, minus 8) and its Y by 0 to
                    // +31. Its +48 is set to 1.
                    c.V1 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 & 15;
                    c.V1 = c.V1 - 8;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 2, (ushort)(c.V1 & 0xFFFF));
                    c.RA = 2149356752;
                    Random_are(c, m);
                    c.V1 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 & 31;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 6, (ushort)(c.V1 & 0xFFFF));
                }
            }
            // The node grows by 16 per pass and byte +42 drops by 3, since adding 253 lowers a
            // byte by 3.
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 28);
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.V1 + 28, (ushort)(c.V0 & 0xFFFF));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 30);
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.V1 + 30, (ushort)(c.V0 & 0xFFFF));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU8(c.V1 + 42);
            c.A0 = c.S0;
            c.V0 = c.V0 + 253;
            mem.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
            c.RA = 2149356860;
            UnkPrimHelper_are(c, m);
            // After 21 passes, +84 and the counter are cleared and the substep advances. This is
            // the only handler that returns 1 after finishing its work.
            c.V0 = mem.ReadU8(c.S2 + 136);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S2 + 136, (byte)(c.V0 & 0xFF));
            c.V0 = c.V0 & 255;
            c.V0 = (uint)(c.V0 < (uint)21 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_801CB14C;
            }
            c.V0 = 0;
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = 1;
            mem.WriteU16(c.S2 + 84, (ushort)(0 & 0xFFFF));
            mem.WriteU8(c.S2 + 136, (byte)(0 & 0xFF));
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V1 & 0xFFFF));
            goto L_801CB14C;
        L_801CB144:
            c.V0 = 0;
        L_801CB14C:
            c.RA = mem.ReadU32(c.SP + 64);
            c.S3 = mem.ReadU32(c.SP + 60);
            c.S2 = mem.ReadU32(c.SP + 56);
            c.S1 = mem.ReadU32(c.SP + 52);
            c.S0 = mem.ReadU32(c.SP + 48);
            c.SP = c.SP + 72;
        }
    }
}
