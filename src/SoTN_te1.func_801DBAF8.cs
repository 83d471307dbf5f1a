/*
 * Runs one frame of an entity's behaviour. The entity pointer arrives in A0 and stays in S2 for
 * the whole method. A step halfword at +44 selects a state handler, and a substep halfword at +46
 * tracks progress inside that state. Step 0 spawns 15 child entities at 188-byte strides after the
 * parent and binds a 52-byte record whose halfwords +8/+10 act as a target; later steps move that
 * target, steer the parent's velocity words +8/+12 toward it or toward a fixed point, and set the
 * children's own steps. After the handler, a shared tail at L22 lays out the children in a pattern
 * chosen by +132, writes +22, may spawn more entities, and moves a marker byte at +176 across the
 * parent and its children.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DBAF8(CpuContext c, IMemory m)
        {
            // All memory access in this method goes through this PSMemory view, while the original
            // m is still what callees receive.
            PSMemory a = (PSMemory)m;

            // Reserves a 56-byte frame that holds RA and S0–S7; they are reloaded from the same
            // offsets at L114 before the frame is released.
            c.SP = c.SP - 56;
            a.WriteU32(c.SP + 24, c.S2);
            // S2 is the entity base for the rest of the method; every +N offset in these comments
            // is relative to it unless a child or record is named.
            c.S2 = c.A0;
            a.WriteU32(c.SP + 48, c.RA);
            a.WriteU32(c.SP + 44, c.S7);
            a.WriteU32(c.SP + 40, c.S6);
            a.WriteU32(c.SP + 36, c.S5);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            // When bit 0x100 of the flags word at +52 is set and the step at +44 is below 8, the
            // call below runs with A0 = 8. The step is then read again from memory, so it sees
            // whatever that call left in +44.
            c.V0 = a.ReadU32(c.S2 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S2 + 44);
                c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 8;
                    c.RA = 2149432148;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
                }
            }
            // Step dispatch on +44: 0 goes to L0, 1 to L1, 2 to L2, 3 straight to the call with A0
            // = 4, 4 to L4, 5 to L8, 8 to L20 and 255 to L21. Any other value, such as 6, 7 or 9,
            // runs no handler and goes to the shared tail at L22.
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = 3;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = 1;
                    goto L19;
                }
                // A0 = 1 is kept for L2, which compares the substep at +46 against A0 to find its
                // countdown case.
                c.A0 = 1;
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    goto L1;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L2;
                }
                if (c.V1 != 0)
                {
                    goto L22;
                }
                goto L0;
            L19:
                c.V0 = 5;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                    goto L8;
                }
                c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto L4;
                }
                c.V0 = 1;
                c.V0 = 8;
                if (c.V1 == c.V0)
                {
                    c.V0 = 255;
                    goto L20;
                }
                c.V0 = 255;
                if (c.V1 != c.V0)
                {
                    goto L22;
                }
                goto L21;
            L0: 
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2876;
                c.RA = 2149432268;
                TE1_InitializeEntity(c, m);
                c.A0 = 1;
                c.V0 = 1;
                a.WriteU16(c.S2 + 86, (ushort)c.V0);
                c.V0 = 48;
                a.WriteU8(c.S2 + 24, (byte)c.V0);
                c.V0 = 4;
                a.WriteU16(c.S2 + 18, (ushort)c.V0);
                c.V0 = 176;
                a.WriteU16(c.S2 + 16, 0);
                a.WriteU16(c.S2 + 36, (ushort)c.V0);
                // Calls through a function pointer read from a fixed address, with A0 = 1 (set
                // above) and A1 = 1. The return value is used as a signed 16-bit record index.
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14668);
                c.A1 = 1;
                c.RA = 2149432328;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits of the result. A result of -1 destroys the entity
                // and leaves through L114 without running the tail, so no child is made that
                // frame.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295;
                if (c.A1 != c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S2;
                    c.RA = 2149432356;
                    TE1_DestroyEntity(c, m);
                    goto L114;
                }
                // Builds A1 * 52 with shifts and adds: 2A1 + A1 = 3A1, times 4 = 12A1, plus A1 =
                // 13A1, times 4 = 52A1. For index 3 that is 156 bytes into the table whose base is
                // formed on the next two lines.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 27292;
                c.A0 = c.V0 + c.V1;
                // Spawn-loop state: S0 walks child slots from parent + 188, S1 counts the child
                // index from 1, S4 holds the constant 1408, and S3 = parent + 224 addresses the
                // current child's +36 field (188 + 36).
                c.S0 = c.S2 + 188;
                c.S1 = 1;
                c.S4 = 1408;
                c.S3 = c.S2 + 224;
                c.V0 = a.ReadU32(c.S2 + 52);
                c.V1 = 8388608;
                // The index is kept at +100 and the record pointer at +124; later steps reach the
                // record's +8/+10 halfwords through +124. Bit 0x800000 is also set in the flags at
                // +52.
                a.WriteU32(c.S2 + 100, c.A1);
                a.WriteU32(c.S2 + 124, c.A0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 2;
                // Initializes the bound record: bytes +12/+13 = 2, bytes +4/+5/+6 = 192, halfword
                // +38 = 192 and +50 = 10.
                a.WriteU8(c.A0 + 13, (byte)c.V0);
                a.WriteU8(c.A0 + 12, (byte)c.V0);
                c.V0 = 192;
                a.WriteU8(c.A0 + 6, (byte)c.V0);
                a.WriteU8(c.A0 + 5, (byte)c.V0);
                a.WriteU8(c.A0 + 4, (byte)c.V0);
                c.V0 = 192;
                a.WriteU16(c.A0 + 38, (ushort)c.V0);
                c.V0 = 10;
                a.WriteU16(c.A0 + 50, (ushort)c.V0);
            // Each pass creates a child in the slot at S0 from the parent with argument 60, then
            // writes child+48 = its index, child+6 = 1408 and child+36 = the parent's +36. S1 runs
            // from 1 to 15, so 15 children fill the 15 slots directly after the parent.
            TE1_InitializeEntity_Loop_1:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 60;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149432492;
                TE1_CreateEntityFromEntity(c, m);
                a.WriteU16(c.S3 + 12, (ushort)c.S1);
                c.S1 = c.S1 + 1;
                a.WriteU16(c.S3 - 30, (ushort)c.S4);
                c.V0 = a.ReadU16(c.S2 + 36);
                c.S0 = c.S0 + 188;
                a.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L24;
                }
                c.S3 = c.S3 + 188;
                goto TE1_InitializeEntity_Loop_1;
            L24:
                c.S3 = c.S3 + 188;
                c.V0 = 1;
                a.WriteU16(c.S2 + 44, (ushort)c.V0);
                c.V0 = 15;
                a.WriteU16(c.S2 + 132, 0);
                a.WriteU16(c.S2 + 130, (ushort)c.V0);
                goto L22;
            L1: 
                c.RA = 2149432560;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333476);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L22;
                }
                c.RA = 2149432580;
                func_801C3A20(c, m);
                c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L22;
                }
                c.A0 = 2;
                c.RA = 2149432600;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
                goto L22;
            L2: 
                c.V0 = a.ReadU16(c.S2 + 46);
                if (c.V0 == 0)
                {
                    c.S1 = 0;
                    goto L5;
                }
                c.S1 = 0;
                if (c.V0 != c.A0)
                {
                    goto L22;
                }
                goto L3;
            L5: 
                c.A1 = 288;
                c.A0 = 2;
                c.V1 = c.S2 + 232;
                c.V0 = 256;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = 1;
                a.WriteU16(c.S2 + 132, (ushort)c.V0);
            TE1_DetermineAction_0_Loop_0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S1 = c.S1 + 1;
                a.WriteU16(c.V1 - 38, (ushort)c.A1);
                a.WriteU16(c.V1, (ushort)c.A0);
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L7;
                }
                c.V1 = c.V1 + 188;
                goto TE1_DetermineAction_0_Loop_0;
            L7: 
                c.V1 = c.V1 + 188;
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
            L3: 
                c.V0 = a.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto L22;
                }
            }
            // Reached directly by step 3, and by step 2 when its countdown expires.
            c.A0 = 4;
            c.RA = 2149432744;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
            goto L22;
        L4: 
            c.V1 = a.ReadU16(c.S2 + 46);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.S1 = 0;
                        goto L9;
                    }
                    c.S1 = 0;
                    goto L26;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto L26;
                }
                goto L13;
            L9: 
                c.A0 = 2;
                c.V1 = c.S2 + 232;
                c.V0 = 512;
                a.WriteU16(c.S2 + 148, (ushort)c.V0);
                c.V0 = 3;
                a.WriteU16(c.S2 + 132, (ushort)c.V0);
            TE1_DetermineAction_1_Loop_0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.V1 + 8);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    goto L12;
                }
                a.WriteU16(c.V1, (ushort)c.A0);
            L12: 
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L11;
                }
                c.V1 = c.V1 + 188;
                goto TE1_DetermineAction_1_Loop_0;
            L11: 
                c.V1 = c.V1 + 188;
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.RA = 2149432896;
            // Picks a random angle (random value times 8) and places the record's +8/+10 target on
            // a circle of radius 96 around halfwords at two fixed addresses. For cos = 4096, 3 *
            // 4096 << 5 = 393216, and >> 12 gives 96, so x = base x + 96; the sine term is
            // negated, so y grows upward from the base.
            Random_te1(c, m);
            c.S5 = c.V0 << 3;
            c.A0 = c.S5;
            c.RA = 2149432908;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.S0 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S5;
            c.RA = 2149432932;
            SoTN_main.rsin(c, m);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 11914);
            c.A0 = a.ReadU32(c.S2 + 124);
            c.V1 = c.V1 + c.S0;
            a.WriteU16(c.A0 + 8, (ushort)c.V1);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.V1 = 0u - c.V1;
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 11918);
            c.S3 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 + c.S3;
            a.WriteU16(c.A0 + 10, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 46);
            // +128 = 128 limits how long one target is chased, then the substep becomes 2 and
            // control falls into L13.
            c.V1 = 128;
            a.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S2 + 46, (ushort)c.V0);
        L13: 
            c.V0 = a.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // Takes the absolute distance on each axis from the parent's halfwords +2/+6 to the
            // target. Only when both are under 8 is the substep reset to 1, so arriving within 8
            // units on x and y also triggers a new pick.
            c.A0 = a.ReadU32(c.S2 + 124);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 2);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6);
            c.A1 = (uint)(short)a.ReadU16(c.A0 + 8);
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 10);
            c.S0 = c.A1 - c.V1;
            c.S3 = c.A0 - c.V0;
            if ((int)c.S0 < 0)
            {
                c.S0 = 0 - c.S0;
            }
            if ((int)c.S3 < 0)
            {
                c.S3 = 0 - c.S3;
            }
            c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    a.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
            }
            // The 512-frame timer from L9 counts here; at zero the call with A0 = 5 is made.
            // Steering at L26 still runs on that frame.
            c.V0 = a.ReadU16(c.S2 + 148);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S2 + 148, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                c.A0 = 5;
                c.RA = 2149433152;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
            }
        L26: 
            c.RA = 2149433160;
            func_801C3A98(c, m);
            c.A0 = a.ReadU32(c.S2 + 124);
            c.V1 = (uint)(short)a.ReadU16(c.A0 + 8);
            c.V0 = (uint)(short)a.ReadU16(c.A0 + 10);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 6);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 2);
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 2149433196;
            SoTN_main.ratan2(c, m);
            c.A0 = 32;
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 144);
            c.A2 = c.V0;
            c.RA = 2149433212;
            TE1_GetNormalizedAngle(c, m);
            // The new angle sets the velocity words +8 = rcos << 4 and +12 = rsin << 4, and is
            // saved back at +144 for the next frame.
            c.S5 = c.V0;
            c.A0 = c.S5;
            c.RA = 2149433224;
            SoTN_main.rcos(c, m);
            c.A0 = c.S5;
            c.V0 = c.V0 << 4;
            a.WriteU32(c.S2 + 8, c.V0);
            c.RA = 2149433240;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 4;
            a.WriteU32(c.S2 + 12, c.V0);
            a.WriteU16(c.S2 + 144, (ushort)c.S5);
            goto L22;
        L8: 
            c.V1 = a.ReadU16(c.S2 + 46);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149318656;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 4472);
                // Each known address jumps to one of the five handlers below. Any other address is
                // handed to the dispatcher, and the method returns at once without reaching L33 or
                // the restore at L114.
                var jumpTarget = c.V0;
                if (jumpTarget == 2149433300) goto jumptable_2149433300_1;
                if (jumpTarget == 2149433380) goto jumptable_2149433380_1;
                if (jumpTarget == 2149433440) goto jumptable_2149433440_1;
                if (jumpTarget == 2149433520) goto jumptable_2149433520_1;
                if (jumpTarget == 2149433740) goto jumptable_2149433740_1;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            jumptable_2149433300_1:
                c.S1 = 0;
                c.A0 = 2;
                c.V1 = c.S2 + 232;
                c.V0 = 2;
                a.WriteU16(c.S2 + 132, (ushort)c.V0);
                c.V0 = 256;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
            TE1_DetermineAction_5_Loop_0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.V1 + 8);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    goto L30;
                }
                a.WriteU16(c.V1, (ushort)c.A0);
            L30: 
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L29;
                }
                c.V1 = c.V1 + 188;
                goto TE1_DetermineAction_5_Loop_0;
            L29: 
                c.V1 = c.V1 + 188;
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
            jumptable_2149433380_1:
                c.V0 = a.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto L33;
                }
                c.RA = 2149433416;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333476);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L34;
                }
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                goto L36;
            jumptable_2149433440_1:
                c.S1 = 0;
                c.A0 = 1;
                c.V1 = c.S2 + 232;
            TE1_DetermineAction_4_Loop_0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.V1 + 8);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    goto L38;
                }
                a.WriteU16(c.V1, (ushort)c.A0);
            L38: 
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L37;
                }
                c.V1 = c.V1 + 188;
                goto TE1_DetermineAction_4_Loop_0;
            L37: 
                c.V1 = c.V1 + 188;
                c.V1 = a.ReadU16(c.S2 + 46);
                c.V0 = 1;
                a.WriteU16(c.S2 + 132, (ushort)c.V0);
                c.V0 = 32;
                a.WriteU16(c.S2 + 148, (ushort)c.V0);
                a.WriteU8(c.S2 + 150, (byte)0);
                c.V1 = c.V1 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V1);
            jumptable_2149433520_1:
                c.V0 = a.ReadU16(c.S2 + 148);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S2 + 148, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto L33;
                }
                c.V0 = a.ReadU8(c.S2 + 150);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.S2 + 150, (byte)c.V0);
                c.V1 = a.ReadU8(c.S2 + 150);
                c.V0 = 32;
                a.WriteU16(c.S2 + 148, (ushort)c.V0);
                goto L42;
            L41: 
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A child with flag 0x100 set is passed over by bumping the index and testing
                // again.
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    goto L43;
                }
                c.V0 = a.ReadU8(c.S2 + 150);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.S2 + 150, (byte)c.V0);
                c.V1 = a.ReadU8(c.S2 + 150);
            L42: 
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = (uint)(c.V1 < 16 ? 1 : 0);
                if (c.V1 != 0)
                {
                    c.S0 = c.S2 + c.V0;
                    goto L41;
                }
                c.S0 = c.S2 + c.V0;
                c.S0 = 0;
            L43: 
                if (c.S0 == 0)
                {
                    c.V1 = 64;
                    goto L47;
                }
                c.V1 = 64;
                c.V0 = a.ReadU8(c.S2 + 150);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                c.S0 = c.S2 + c.V1;
                c.V0 = a.ReadU8(c.S0 + 150);
                c.V0 = c.V0 | 1;
                a.WriteU8(c.S0 + 150, (byte)c.V0);
                goto L33;
            L47: 
                c.V0 = a.ReadU16(c.S2 + 46);
                a.WriteU16(c.S2 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
            L36: 
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L33;
            jumptable_2149433740_1:
                c.V0 = a.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto L33;
                }
            L34: 
                c.A0 = 4;
                c.RA = 2149433776;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
            }
        L33: 
            c.S0 = 128;
            c.RA = 2149433784;
            func_801C3A98(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
            c.S0 = c.S0 - c.V0;
            {
                long prod = (long)(int)c.S0 * (long)(int)c.S0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 11918);
            c.A1 = c.LO;
            c.S3 = c.V0 - 96;
            c.S3 = c.S3 - c.V1;
            {
                long prod = (long)(int)c.S3 * (long)(int)c.S3;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.A0 = c.LO;
            c.A0 = c.A1 + c.A0;
            c.RA = 2149433840;
            SoTN_main.SquareRoot0(c, m);
            // Speed is half the distance, with the sign bit added so the halving rounds toward
            // zero, and capped at 48. A distance of 60 gives 30; a distance of 200 gives 100,
            // which is cut to 48.
            c.V1 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.S1 = (uint)((int)c.V1 >> 1);
            c.V0 = (uint)((int)c.S1 < 49 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S3;
                goto L49;
            }
            c.A0 = c.S3;
            c.S1 = 48;
        L49: 
            c.A1 = c.S0;
            c.RA = 2149433876;
            SoTN_main.ratan2(c, m);
            c.S5 = c.V0;
            c.A0 = c.S5;
            c.RA = 2149433888;
            SoTN_main.rcos(c, m);
            {
                long prod = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.A0 = c.S5;
            c.V0 = c.LO;
            a.WriteU32(c.S2 + 8, c.V0);
            c.RA = 2149433908;
            SoTN_main.rsin(c, m);
            {
                long prod = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.V0 = c.LO;
            a.WriteU32(c.S2 + 12, c.V0);
            goto L22;
        L20: 
            c.V1 = a.ReadU16(c.S2 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L22;
                }
                if (c.V1 != 0)
                {
                    c.S1 = 0;
                    goto L22;
                }
                c.S1 = 0;
                a.WriteU16(c.S2 + 60, 0);
                // V1 starts at parent + 240, which is child 1's flags word at +52.
                c.V1 = c.S2 + 240;
            L52: 
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.V1);
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 | 256;
                a.WriteU32(c.V1, c.V0);
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L55;
                }
                c.V1 = c.V1 + 188;
                goto L52;
            L55: 
                c.V1 = c.V1 + 188;
                c.V0 = a.ReadU8(c.S2 + 25);
                c.A0 = 1676;
                a.WriteU16(c.S2 + 30, 0);
                c.V0 = c.V0 | 4;
                a.WriteU8(c.S2 + 25, (byte)c.V0);
                c.RA = 2149434016;
                TE1_PlaySfxPositional(c, m);
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L22;
            }
            // Substep 1 adds 6144 to the velocity word +12 each frame and lowers +30 by 4.
            c.RA = 2149434044;
            func_801C3A98(c, m);
            c.V0 = a.ReadU32(c.S2 + 12);
            c.V1 = 2147745792;
            c.V1 = a.ReadU32(c.V1 - 14252);
            c.V0 = c.V0 + 6144;
            a.WriteU32(c.S2 + 12, c.V0);
            c.V0 = a.ReadU16(c.S2 + 30);
            // When the low 3 bits of the counter at a fixed address are zero (one value in 8), a
            // free slot is sought in a 6016-byte range, which is 32 slots of 188 bytes. A found
            // slot is created from the parent with argument 2 and gets +48 = 3.
            c.V1 = c.V1 & 7;
            c.V0 = c.V0 - 4;
            if (c.V1 != 0)
            {
                goto L56;
            }
            a.WriteU16(c.S2 + 30, (ushort)c.V0);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 2149434100;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
                goto L60;
            }
            c.A0 = 2;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149434124;
            TE1_CreateEntityFromEntity(c, m);
            c.V0 = 3;
            a.WriteU16(c.S0 + 48, (ushort)c.V0);
            goto L60;
        L56: 
            a.WriteU16(c.S2 + 30, (ushort)c.V0);
        L60: 
            c.V0 = a.ReadU32(c.S2 + 52);
            c.V1 = 2147483648;
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52, c.V0);
            goto L22;
        L21: 
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 86);
            c.A0 = 2149318656;
            c.A0 = c.A0 - 4488;
            c.RA = 2149434172;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472;
            c.V0 = a.ReadU16(c.V0 + 28488);
            c.V0 = c.V0 & 128;
            // Each bit has a latch (+48 for bit 128, +46 for bit 32), so +86 changes once per
            // clear-to-set transition; holding bit 128 for 10 frames raises +86 by 1.
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S2 + 48);
                // While the bit-128 latch is already set, the frame goes straight to L22 and the
                // bit-32 check is skipped.
                if (c.V0 != 0)
                {
                    goto L22;
                }
                c.V0 = a.ReadU16(c.S2 + 86);
                c.V1 = a.ReadU16(c.S2 + 48);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                a.WriteU16(c.S2 + 86, (ushort)c.V0);
                a.WriteU16(c.S2 + 48, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S2 + 48, 0);
            }
            c.V0 = 2148073472;
            c.V0 = a.ReadU16(c.V0 + 28488);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S2 + 46);
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU16(c.S2 + 86);
                    c.V1 = a.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    a.WriteU16(c.S2 + 86, (ushort)c.V0);
                    a.WriteU16(c.S2 + 46, (ushort)c.V1);
                }
            }
            else
            {
                a.WriteU16(c.S2 + 46, 0);
            }
        L22: 
            c.V0 = a.ReadU32(c.S2 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 130);
                if (c.V0 == 0)
                {
                    a.WriteU16(c.S2 + 132, 0);
                }
                c.V1 = a.ReadU16(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 2;
                        goto L75;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L74;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0)
                    {
                        c.S6 = 528482304;
                        goto L73;
                    }
                    c.S6 = 528482304;
                    goto L75;
                }
                // Circle pattern, with k = 15 - +130: radius S7 = 8k + 64, the base angle at +30
                // advances by 8 + 4k per frame, and S5 = 4096 / +130 is the angle step between
                // children. With +130 = 15 that gives radius 64, advance 8 and step 273.
                c.S1 = 0;
                c.S4 = c.S2 + 328;
                c.S6 = 0;
                c.V0 = 15;
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 130);
                c.A0 = 4096;
                c.A1 = c.V0 - c.V1;
                c.V0 = c.A1 << 3;
                c.S7 = c.V0 + 64;
                c.V0 = a.ReadU16(c.S2 + 30);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 130);
                c.V0 = c.V0 + 8;
                if (c.V1 != 0)
                {
                    // The divisor is not zero here, because +130 == 0 already forced pattern 0
                    // above. The Bios.Break calls apply only to a zero divisor or to dividing
                    // 0x80000000 by -1.
                    if (c.A0 == 2147483648 && c.V1 == 4294967295)
                    {
                        c.LO = 2147483648;
                        c.HI = 0;
                    } else
                    {
                        c.LO = (uint)((int)c.A0 / (int)c.V1);
                        c.HI = (uint)((int)c.A0 % (int)c.V1);
                    }
                }
                if (c.V1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 4294967295;
                if (c.V1 != c.At)
                {
                    c.At = 2147483648;
                }
                else
                {
                    c.At = 2147483648;
                    if (c.A0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.S5 = c.LO;
                c.V1 = c.A1 << 2;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S2 + 30, (ushort)c.V0);
            TE1_RenderEntityFlame_Loop_0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.S4 - 88);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    c.S1 = c.S1 + 1;
                }
                else
                {
                    c.S1 = c.S1 + 1;
                    c.S0 = a.ReadU32(c.S2);
                    c.A0 = (uint)(short)a.ReadU16(c.S2 + 30);
                    c.S3 = a.ReadU32(c.S2 + 4);
                    c.A0 = c.S6 + c.A0;
                    c.RA = 2149434548;
                    SoTN_main.rcos(c, m);
                    {
                        long prod = (long)(int)c.S7 * (long)(int)c.V0;
                        c.LO = (uint)prod;
                        c.HI = (uint)(prod >> 32);
                    }
                    c.A0 = (uint)(short)a.ReadU16(c.S2 + 30);
                    c.A0 = c.S6 + c.A0;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.S0 = c.S0 + c.V0;
                    c.RA = 2149434580;
                    SoTN_main.rsin(c, m);
                    {
                        long prod = (long)(int)c.S7 * (long)(int)c.V0;
                        c.LO = (uint)prod;
                        c.HI = (uint)(prod >> 32);
                    }
                    a.WriteU32(c.S4 - 4, c.S0);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.S3 = c.S3 + c.V0;
                    a.WriteU32(c.S4, c.S3);
                }
                c.S6 = c.S6 + c.S5;
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L79;
                }
                c.S4 = c.S4 + 188;
                goto TE1_RenderEntityFlame_Loop_0;
            L79: 
                c.S4 = c.S4 + 188;
                goto L75;
            L73: 
                c.S6 = c.S6 | 48;
                c.S0 = 528482304;
                c.A0 = 1024;
                c.RA = 2149434644;
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = (uint)(short)a.ReadU16(c.S2 + 2);
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 6);
                c.S0 = c.S0 | 56;
                c.RA = 2149434660;
                SoTN_main.SetGeomOffset(c, m);
                c.S7 = 528482304;
                c.T0 = 0;
                c.T1 = 0;
                c.A3 = 1024;
                ZalriVel.Runtime.Gte.WriteControl(5, c.T0, 2149434676);
                ZalriVel.Runtime.Gte.WriteControl(6, c.T1, 2149434680);
                ZalriVel.Runtime.Gte.WriteControl(7, c.A3, 2149434684);
                // With k = 15 - +130, the angle at +152 advances 8 per frame, the one at +156
                // advances 8 + 4k, and the source vector is (0, 8k + 64, 0), so the radius grows
                // as +130 shrinks.
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 130);
                c.V0 = 15;
                c.A1 = c.V0 - c.V1;
                c.V0 = a.ReadU16(c.S2 + 152);
                c.V1 = a.ReadU16(c.S2 + 156);
                c.V0 = c.V0 + 8;
                c.V1 = c.V1 + 8;
                a.WriteU16(c.S2 + 152, (ushort)c.V0);
                c.V0 = c.A1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V0 = c.A1 << 3;
                c.V0 = c.V0 + 64;
                a.WriteU16(c.S2 + 156, (ushort)c.V1);
                a.WriteU16(c.S0, 0);
                c.At = 528482304;
                a.WriteU16(c.At + 58, (ushort)c.V0);
                c.At = 528482304;
                a.WriteU16(c.At + 60, 0);
                {
                    uint v = a.ReadU32(c.S0);
                    ZalriVel.Runtime.Gte.Write(0, v);
                }
                {
                    uint v = a.ReadU32(c.S0 + 4);
                    ZalriVel.Runtime.Gte.Write(1, v);
                }
                c.S3 = 528482304;
                c.S3 = c.S3 | 128;
                c.S4 = 528482304;
                c.V0 = a.ReadU16(c.S2 + 152);
                c.S4 = c.S4 | 64;
                a.WriteU16(c.S6, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 154);
                c.S1 = 0;
                c.At = 528482304;
                a.WriteU16(c.At + 50, (ushort)c.V0);
                c.V0 = 4096;
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 130);
                c.S0 = (uint)(short)a.ReadU16(c.S2 + 156);
                if (c.V1 != 0)
                {
                    if (c.V0 == 2147483648 && c.V1 == 4294967295)
                    {
                        c.LO = 2147483648;
                        c.HI = 0;
                    } else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.V1);
                        c.HI = (uint)((int)c.V0 % (int)c.V1);
                    }
                }
                if (c.V1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 4294967295;
                if (c.V1 != c.At)
                {
                    c.At = 2147483648;
                }
                else
                {
                    c.At = 2147483648;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.S5 = c.LO;
            TE1_RenderEntityFlame_Loop_2:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S6;
                c.A1 = c.S7;
                a.WriteU16(c.S6 + 4, (ushort)c.S0);
                c.RA = 2149434880;
                SoTN_main.RotMatrix(c, m);
                c.T4 = a.ReadU32(c.S7);
                c.T5 = a.ReadU32(c.S7 + 4);
                ZalriVel.Runtime.Gte.WriteControl(0, c.T4, 2149434888);
                ZalriVel.Runtime.Gte.WriteControl(1, c.T5, 2149434892);
                c.T4 = a.ReadU32(c.S7 + 8);
                c.T5 = a.ReadU32(c.S7 + 12);
                c.T6 = a.ReadU32(c.S7 + 16);
                ZalriVel.Runtime.Gte.WriteControl(2, c.T4, 2149434908);
                ZalriVel.Runtime.Gte.WriteControl(3, c.T5, 2149434912);
                ZalriVel.Runtime.Gte.WriteControl(4, c.T6, 2149434916);
                ZalriVel.Runtime.Gte.Rtps(12, false);
                {
                    // Stores data register 14 to buffer+64 onward, and data register 19 >> 2,
                    // minus 256, to buffer+128 onward, 4 bytes per step.
                    uint v = ZalriVel.Runtime.Gte.Read(14);
                    a.WriteU32(c.S4, v);
                }
                c.T4 = ZalriVel.Runtime.Gte.Read(19);
                c.T4 = (uint)((int)c.T4 >> 2);
                a.WriteU32(c.S3, c.T4);
                c.S0 = c.S0 + c.S5;
                c.S1 = c.S1 + 1;
                c.V0 = a.ReadU32(c.S3);
                c.S4 = c.S4 + 4;
                c.V0 = c.V0 - 256;
                a.WriteU32(c.S3, c.V0);
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L84;
                }
                c.S3 = c.S3 + 4;
                goto TE1_RenderEntityFlame_Loop_2;
            L84: 
                c.S3 = c.S3 + 4;
                c.S4 = 528482304;
                c.S4 = c.S4 | 64;
                c.S3 = 528482304;
                c.S3 = c.S3 | 128;
                // Copies the results to the children in order. Flagged children are skipped
                // without advancing the result pointers, so results go to unflagged children in
                // turn.
                c.S0 = a.ReadU16(c.S2 + 36);
                c.S1 = 0;
                c.V1 = c.S2 + 224;
            L86: 
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.V1 + 16);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    goto L94;
                }
                // Each unflagged child gets the two halves of the stored register 14 at
                // child+138/+142, and child+36 = the parent's +36 minus the stored value, raised
                // to at least 106.
                c.V0 = a.ReadU16(c.S4);
                a.WriteU16(c.V1 + 102, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S4 + 2);
                a.WriteU16(c.V1 + 106, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S3);
                c.A1 = c.S0 - c.V0;
                c.V0 = (uint)((int)c.A1 < 106 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S4 = c.S4 + 4;
                }
                else
                {
                    c.S4 = c.S4 + 4;
                    c.A1 = 106;
                }
                a.WriteU16(c.V1, (ushort)c.A1);
                c.S3 = c.S3 + 4;
            L94: 
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L92;
                }
                c.V1 = c.V1 + 188;
                goto L86;
            L92: 
                c.V1 = c.V1 + 188;
                goto L75;
            L74: 
                c.S1 = 0;
                c.A0 = c.S2 + 330;
                c.V0 = a.ReadU16(c.S2 + 130);
                c.S3 = (uint)(short)a.ReadU16(c.S2 + 6);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V1 + 1;
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
                // For +130 = 15 the start is x - 128, which gives x - 112 to x - 16 and then x +
                // 16 to x + 128.
                c.V1 = c.V1 << 4;
                c.S0 = c.V0 - c.V1;
            TE1_RenderEntityLightning_Loop_0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A0 - 90);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    goto L95;
                }
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
                c.S0 = c.S0 + 16;
                if (c.V0 != c.S0)
                {
                    goto L97;
                }
                c.S0 = c.S0 + 16;
            L97: 
                a.WriteU16(c.A0 - 4, (ushort)c.S0);
                a.WriteU16(c.A0, (ushort)c.S3);
            L95: 
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L93;
                }
                c.A0 = c.A0 + 188;
                goto TE1_RenderEntityLightning_Loop_0;
            L93: 
                c.A0 = c.A0 + 188;
            L75: 
                c.V0 = a.ReadU32(c.S2 + 52);
                c.V0 = c.V0 & 15;
                if (c.V0 == 0)
                {
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14252);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        c.V0 = 542;
                        goto L102;
                    }
                    c.V0 = 542;
                    c.V0 = 543;
                L102: 
                    a.WriteU16(c.S2 + 22, (ushort)c.V0);
                }
                c.V0 = 2147745792;
                // On every 16th counter value (low 4 bits zero), one entity is allocated in the
                // 32-slot range, created from the parent with argument 59 and given the parent's
                // address at +128.
                c.V0 = a.ReadU32(c.V0 - 14252);
                c.V0 = c.V0 & 15;
                if (c.V0 != 0)
                {
                    goto L103;
                }
                c.A0 = 2148007936;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 2149435328;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 59;
                    goto L103;
                }
                c.A0 = 59;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149435352;
                TE1_CreateEntityFromEntity(c, m);
                a.WriteU32(c.S0 + 128, c.S2);
            L103: 
                c.V0 = 2148073472;
                // While bit 32 of a halfword at a fixed address is set, the parent's byte +176
                // stays nonzero; on any frame that bit is clear, +176 is zeroed on the parent
                // only.
                c.V0 = a.ReadU16(c.V0 + 28480);
                c.V0 = c.V0 & 32;
                if (c.V0 == 0)
                {
                    goto L104;
                }
                c.V0 = a.ReadU8(c.S2 + 176);
                if (c.V0 == 0)
                {
                    goto L107;
                }
                c.S0 = c.S2;
                goto L109;
            L107: 
                c.S0 = c.S2;
                // On a frame where +176 is zero, +177 steps mod 16 and byte +176 is cleared on the
                // parent and the next 15 slots. Then it is set to 1 on the slot +177 * 188 past
                // the parent; with +177 = 15 the step wraps to 0 and marks the parent itself.
                c.V0 = a.ReadU8(c.S2 + 177);
                c.S1 = 15;
                c.V0 = c.V0 + 1;
                c.V0 = c.V0 & 15;
                a.WriteU8(c.S2 + 177, (byte)c.V0);
            // S1 runs from 15 down to 0, covering 16 slots starting at the parent.
            TE1_RenderEntityLSwitchGlow_Loop_0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU8(c.S0 + 176, (byte)0);
                c.S1 = c.S1 - 1;
                if ((int)c.S1 < 0)
                {
                    goto L111;
                }
                c.S0 = c.S0 + 188;
                goto TE1_RenderEntityLSwitchGlow_Loop_0;
            L111: 
                c.S0 = c.S0 + 188;
                c.V0 = a.ReadU8(c.S2 + 177);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                c.S0 = c.S2 + c.V1;
                c.V0 = 1;
                a.WriteU8(c.S0 + 176, (byte)c.V0);
            L109: 
                c.V0 = a.ReadU8(c.S2 + 176);
                c.V0 = c.V0 | 1;
                a.WriteU8(c.S2 + 176, (byte)c.V0);
                goto L114;
            L104: 
                a.WriteU8(c.S2 + 176, (byte)0);
            }
        L114: 
            c.RA = a.ReadU32(c.SP + 48);
            c.S7 = a.ReadU32(c.SP + 44);
            c.S6 = a.ReadU32(c.SP + 40);
            c.S5 = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 56;
        }
    }
}
