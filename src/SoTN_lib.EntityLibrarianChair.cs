/*
 * Runs one update of an entity whose record address arrives in A0, working on an emulated MIPS
 * register context and PS memory. Before its own state machine it reacts to shared values. It may
 * force its step to 0xb, set the halfword at +0x24 to 0xc0 or 0x80, run a player-collision test,
 * or start step 0x10 and spawn up to four child entities gated by a flag byte. It then dispatches
 * on the step halfword at +0x2c to a handler that animates the entity and advances the step
 * through SetStep_lib when an animation ends or a bit in the word at 0x801d5284 is set. Registers
 * saved in a 0x30-byte stack frame are restored at L21, which every path reaches.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// Takes the entity record address in A0 and keeps it in S1 for the whole call; results go
        /// to that record, to shared memory and to the emulated registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLibrarianChair(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
            // here.
            PSMemory mm = (PSMemory)m;
            // Reserves 0x30 bytes of emulated stack and saves RA and S0 through S4 at 0x18 to
            // 0x2c, so the callee-saved registers overwritten below can be restored at L21 before
            // the caller resumes.
            c.SP = c.SP - 0x30;
            mm.WriteU32(c.SP + 0x1c, c.S1);
            c.S1 = c.A0;
            mm.WriteU32(c.SP + 0x24, c.S3);
            // S3 and S4 hold the bases 0x800733d8 and 0x80073084 for the whole call; their
            // halfwords feed the position checks here and in step 0x10.
            c.S3 = 0x80070000;
            c.S3 = c.S3 + 0x33d8;
            mm.WriteU32(c.SP + 0x2c, c.RA);
            mm.WriteU32(c.SP + 0x28, c.S4);
            mm.WriteU32(c.SP + 0x20, c.S2);
            mm.WriteU32(c.SP + 0x18, c.S0);
            c.V0 = mm.ReadU16(c.S1 + 0x2c);
            c.S4 = 0x80070000;
            c.S4 = c.S4 + 0x3084;
            // Steps 1 through 10 are forced to 0xb when both words at 0x801d51d4 and 0x801d5288
            // are nonzero. The step is written directly rather than through SetStep_lib, and +0x56
            // is set to 2. Step 0 and steps 0xb and up are left alone.
            if (c.V0 == 0)
            {
                c.V0 = c.V0 < 0xb ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V0 < 0xb ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x801d0000;
                    c.V0 = mm.ReadU32(c.V0 + 0x51d4);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x801d0000;
                        c.V0 = mm.ReadU32(c.V0 + 0x5288);
                        if (c.V0 == 0)
                        {
                            c.V0 = 0xb;
                        }
                        else
                        {
                            c.V0 = 0xb;
                            mm.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                            c.V0 = 2;
                            mm.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                        }
                    }
                }
            }
            // The halfword at 0x800733da is sign-extended and compared signed, so a negative value
            // counts as below 0x38. Below 0x38 selects 0xc0 for +0x24 and the checks that may
            // start step 0x10; 0x38 and up skip all of this and store 0x80 just before L0.
            c.V0 = (uint)(short)mm.ReadU16(c.S3 + 0x2);
            c.V0 = (int)c.V0 < 0x38 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 0xc0;
            }
            else
            {
                c.V0 = 0xc0;
                mm.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = mm.ReadU32(c.V0 + 0x2f2c);
                c.V0 = c.V0 & 0x7;
                // When any of the low three bits of the word at 0x80072f2c is set, only a
                // player-collision test runs (arguments 0x10, 0xc and 2), and the step 0x10 start
                // is skipped.
                if (c.V0 == 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    c.A1 = 0x10;
                    c.A2 = 0xc;
                    c.A3 = 2;
                    // RA is loaded with the emulated return address before each call, as a
                    // jump-and-link would leave it.
                    c.RA = 0x801b0434;
                    GetPlayerCollisionWith_lib(c, m);
                    goto L0;
                }
                // Step 0x10 begins only if three tests pass. The step must still be below 0x10,
                // the signed sum of the halfwords at 0x800733de and 0x80073092 must be at most
                // 200, and the signed halfword at 0x800733e6 must be negative. Failing any test
                // goes straight to L0.
                c.V0 = mm.ReadU16(c.S1 + 0x2c);
                c.V0 = c.V0 < 0x10 ? 1u : 0u;
                if (c.V0 == 0) { goto L0; }
                c.V0 = (uint)(short)mm.ReadU16(c.S3 + 0x6);
                c.V1 = (uint)(short)mm.ReadU16(c.S4 + 0xe);
                c.V0 = c.V0 + c.V1;
                c.V0 = (int)c.V0 < 201 ? 1u : 0u;
                if (c.V0 == 0) { goto L0; }
                c.V0 = (uint)(short)mm.ReadU16(c.S3 + 0xe);
                if ((int)c.V0 >= 0) { goto L0; }
                c.A0 = 0x10;
                c.RA = 0x801b0484;
                SetStep_lib(c, m);
                c.V1 = 0x80070000;
                c.V1 = mm.ReadU16(c.V1 + 0x3404);
                c.V0 = 0x8;
                // When the halfword at 0x80073404 equals 8, 0x1c is stored to 0x80072f6a. If the
                // halfword at 0x80073406 is also 0, it is set to 1 and 0xfff80000 is written to
                // the word at 0x800733e4.
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x1c;
                }
                else
                {
                    c.V0 = 0x1c;
                    c.V1 = 0x80070000;
                    c.V1 = mm.ReadU16(c.V1 + 0x3406);
                    c.At = 0x80070000;
                    mm.WriteU16(c.At + 0x2f6a, (ushort)c.V0);
                    if (c.V1 != 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        c.At = 0x80070000;
                        mm.WriteU16(c.At + 0x3406, (ushort)c.V0);
                        c.V0 = 0xfff80000;
                        c.At = 0x80070000;
                        mm.WriteU32(c.At + 0x33e4, c.V0);
                    }
                }
                // Calls through the function pointer stored at 0x8003c7dc with 0x683 in A0;
                // Dispatcher.Call resolves the target address at run time.
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 14372);
                c.A0 = 0x683;
                c.RA = 0x801b04d8;
                Dispatcher.Call(c, m, c.V0);
                c.S2 = 0x80040000 - 16800;
                // The halfword counters at +0x80 and +0x82 advance once per call on this path and
                // wrap at 0xffff. They gate the delayed spawns below, and +0x82 is also cleared at
                // L0 whenever bit 0 of the word at 0x80072f20 is set.
                c.V0 = mm.ReadU16(c.S1 + 0x80);
                c.V1 = mm.ReadU16(c.S1 + 0x82);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                mm.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                mm.WriteU16(c.S1 + 0x82, (ushort)c.V1);
                // Each bit of the flag byte at 0x8003be60 marks one spawn as done, so each child
                // is created at most once while its bit stays set. If AllocEntity_lib yields 0,
                // the bit stays clear and the spawn is tried again on the next call that gets this
                // far.
                c.V0 = mm.ReadU8(c.S2 + 0x0);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0)
                {
                    // The range handed to AllocEntity_lib runs from 0x8007a958 to 0x8007c0d8 (A0
                    // plus 0x1780); a zero result is treated as no entity.
                    c.A0 = 0x80080000 - 22184;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801b051c;
                    AllocEntity_lib(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 3;
                    }
                    else
                    {
                        c.A0 = 3;
                        c.A1 = c.S0;
                        c.RA = 0x801b0530;
                        // CreateEntityFromCurrentEntity_lib gets 3 in A0 here (0xa for the later
                        // spawns) and the new record in A1. The halfword then written at the
                        // child's +0x30 differs per spawn: 0x17, 0xc2, 0xf4 or 0xc0.
                        CreateEntityFromCurrentEntity_lib(c, m);
                        c.V0 = 0x17;
                        mm.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                        c.V0 = mm.ReadU8(c.S2 + 0x0);
                        c.V0 = c.V0 | 0x1;
                        mm.WriteU8(c.S2 + 0x0, (byte)c.V0);
                    }
                    c.S2 = 0x80040000 - 16800;
                }
                c.V0 = mm.ReadU8(c.S2 + 0x0);
                c.V0 = c.V0 & 0x2;
                if (c.V0 == 0)
                {
                    // The second spawn waits until +0x80 reaches 0x40. For example, 0x3f after the
                    // increment waits, while 0x40 spawns.
                    c.V0 = mm.ReadU16(c.S1 + 0x80);
                    c.V0 = c.V0 < 0x40 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x80080000 - 22184;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801b0588;
                        AllocEntity_lib(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 0xa;
                        }
                        else
                        {
                            c.A0 = 0xa;
                            c.A1 = c.S0;
                            c.RA = 0x801b059c;
                            CreateEntityFromCurrentEntity_lib(c, m);
                            c.V0 = 0xc2;
                            mm.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                            c.V0 = mm.ReadU8(c.S2 + 0x0);
                            c.V0 = c.V0 | 0x2;
                            mm.WriteU8(c.S2 + 0x0, (byte)c.V0);
                        }
                    }
                }
                c.S2 = 0x80040000 - 16800;
                c.V0 = mm.ReadU8(c.S2 + 0x0);
                c.V0 = c.V0 & 0x4;
                if (c.V0 == 0)
                {
                    // The third spawn needs flag bit 4 clear and +0x82 of at least 0x10.
                    c.V0 = mm.ReadU16(c.S1 + 0x82);
                    c.V0 = c.V0 < 0x10 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x80080000 - 22184;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801b05f4;
                        AllocEntity_lib(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 0xa;
                        }
                        else
                        {
                            c.A0 = 0xa;
                            c.A1 = c.S0;
                            c.RA = 0x801b0608;
                            CreateEntityFromCurrentEntity_lib(c, m);
                            c.V0 = 0xf4;
                            mm.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                            c.V0 = mm.ReadU8(c.S2 + 0x0);
                            c.V0 = c.V0 | 0x4;
                            mm.WriteU8(c.S2 + 0x0, (byte)c.V0);
                        }
                        c.S2 = 0x80040000 - 16800;
                    }
                }
                c.V0 = mm.ReadU8(c.S2 + 0x0);
                c.V0 = c.V0 & 0x8;
                if (c.V0 != 0) { goto L0; }
                // The fourth spawn needs flag bit 8 clear, +0x82 of at least 0x18 and a nonzero
                // byte at 0x8003be82.
                c.V0 = mm.ReadU16(c.S1 + 0x82);
                c.V0 = c.V0 < 0x18 ? 1u : 0u;
                if (c.V0 != 0) { goto L0; }
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU8(c.V0 - 16766);
                if (c.V0 == 0) { goto L0; }
                c.A0 = 0x80080000 - 22184;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801b0674;
                AllocEntity_lib(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0xa;
                    goto L0;
                }
                c.A0 = 0xa;
                c.A1 = c.S0;
                c.RA = 0x801b0688;
                CreateEntityFromCurrentEntity_lib(c, m);
                c.V0 = 0xc0;
                mm.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                c.V0 = mm.ReadU8(c.S2 + 0x0);
                c.V0 = c.V0 | 0x8;
                mm.WriteU8(c.S2 + 0x0, (byte)c.V0);
                goto L0;
            }
            c.V0 = 0x80;
            mm.WriteU16(c.S1 + 0x24, (ushort)c.V0);

        // Every earlier path reaches here. The step at +0x2c is then decoded by a comparison tree:
        // 0 initializes, 1 through 7 and 9 through 12 each go to their own handler, 0x10 to the
        // move handler and 0xff to the frame-select handler. Steps 8, 13 to 15 and any other value
        // do nothing.
        L0:
            c.V0 = 0x80070000;
            c.V0 = mm.ReadU32(c.V0 + 0x2f20);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0) { mm.WriteU16(c.S1 + 0x82, (ushort)0); }
            c.V1 = mm.ReadU16(c.S1 + 0x2c);
            c.V0 = 0x7;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 8 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 8 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0x3;
                }
                else
                {
                    c.V0 = 0x3;
                    if (c.V1 == c.V0) { c.V0 = (int)c.V1 < 4 ? 1u : 0u; goto L4; }
                    c.V0 = (int)c.V1 < 4 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x1;
                    }
                    else
                    {
                        c.V0 = 0x1;
                        if (c.V1 == c.V0) { c.V0 = (int)c.V1 < 2 ? 1u : 0u; goto L2; }
                        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                        if (c.V0 == 0) { goto L3; }
                        if (c.V1 != 0) { goto L21; }
                        goto L1;
                    }
                    c.V0 = 0x5;
                    if (c.V1 == c.V0) { c.V0 = (int)c.V1 < 6 ? 1u : 0u; goto L6; }
                    c.V0 = (int)c.V1 < 6 ? 1u : 0u;
                    if (c.V0 != 0) { goto L5; }
                    goto L7;
                }
                c.V0 = 0xc;
                if (c.V1 == c.V0) { c.V0 = (int)c.V1 < 13 ? 1u : 0u; goto L12; }
                c.V0 = (int)c.V1 < 13 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0xa;
                }
                else
                {
                    c.V0 = 0xa;
                    if (c.V1 == c.V0) { c.V0 = (int)c.V1 < 11 ? 1u : 0u; goto L9; }
                    c.V0 = (int)c.V1 < 11 ? 1u : 0u;
                    if (c.V0 == 0) { c.V0 = 0x9; goto L11; }
                    c.V0 = 0x9;
                    if (c.V1 != c.V0) { goto L21; }
                    goto L8;
                }
                c.A0 = 0x10;
                if (c.V1 == c.A0) { c.V0 = (int)c.V1 < 17 ? 1u : 0u; goto L14; }
                c.V0 = (int)c.V1 < 17 ? 1u : 0u;
                if (c.V0 != 0) { c.V0 = 0xff; goto L21; }
                c.V0 = 0xff;
                if (c.V1 != c.V0) { goto L21; }
                goto L16;

            // Step 0 initializes from 0x80180854 and sets fixed fields. Masking with 0x7fffffff
            // clears bit 31 of the word at +0x34, and +0x7e starts the 0x20 countdown used by step
            // 1. No step change is made here.
            L1:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x854;
                c.RA = 0x801b0794;
                InitializeEntity_lib(c, m);
                c.A0 = 0x7fff0000;
                c.V0 = 0x80;
                mm.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = 0xffff800b;
                mm.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x2;
                mm.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = 0x210;
                mm.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = 0x48;
                mm.WriteU16(c.S1 + 0x5a, (ushort)c.V0);
                c.V0 = 0x20;
                mm.WriteU16(c.S1 + 0x7e, (ushort)c.V0);
                c.V0 = mm.ReadU32(c.S1 + 0x34);
                c.V1 = 0x80040000 - 13920;
                c.V1 = mm.ReadU32(c.V1 + 0x0);
                c.A0 = c.A0 | 0xffff;
                mm.WriteU16(c.S1 + 0x7c, (ushort)0);
                c.V0 = c.V0 & c.A0;
                // When the word at 0x8003c9a0 is nonzero, +0x14 is set to 1 and +0x2 is lowered by
                // 8; for example, 0x70 becomes 0x68.
                if (c.V1 == 0) { mm.WriteU32(c.S1 + 0x34, c.V0); }
                else
                {
                    mm.WriteU32(c.S1 + 0x34, c.V0);
                    c.V0 = mm.ReadU16(c.S1 + 0x2);
                    c.V1 = 0x1;
                    mm.WriteU16(c.S1 + 0x14, (ushort)c.V1);
                    c.V0 = c.V0 - 8;
                    mm.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                }
                // Clearing these three shared words resets the event bits that steps 1 through 12
                // wait on, and the two words tested for the forced switch to step 0xb.
                c.At = 0x801d0000;
                mm.WriteU32(c.At + 0x5284, 0);
                c.At = 0x801d0000;
                mm.WriteU32(c.At + 0x5288, 0);
                c.At = 0x801d0000;
                mm.WriteU32(c.At + 0x51d4, 0);
                goto L21;

            // Step 1: while bit 2 of the word at 0x801d5284 is set, +0x7e counts down and step 2
            // follows at 0, so from the 0x20 loaded at step 0 this takes 32 such calls. Bit 0x80
            // is checked only when bit 2 is clear, and it leads to step 9.
            L2:
                c.V1 = 0x801d0000;
                c.V1 = mm.ReadU32(c.V1 + 0x5284);
                c.V0 = c.V1 & 0x2;
                if (c.V0 == 0) { c.V0 = c.V1 & 0x80; }
                else
                {
                    c.V0 = c.V1 & 0x80;
                    c.V0 = mm.ReadU16(c.S1 + 0x7e);
                    c.V0 = c.V0 - 1;
                    mm.WriteU16(c.S1 + 0x7e, (ushort)c.V0);
                    c.V0 = c.V0 & 0xffff;
                    if (c.V0 != 0) { goto L21; }
                    c.A0 = 0x2;
                    c.RA = 0x801b0858;
                    SetStep_lib(c, m);
                    goto L21;
                }
                if (c.V0 == 0) { goto L21; }
                c.A0 = 0x9;
                c.RA = 0x801b0870;
                SetStep_lib(c, m);
                goto L21;

            // Step 2 animates with the script at 0x801811fc and moves to step 3 once
            // AnimateEntity_lib returns 0.
            L3:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x11fc;
                c.A1 = c.S1;
                c.RA = 0x801b0888;
                AnimateEntity_lib(c, m);
                if (c.V0 != 0) { goto L21; }
                c.A0 = 0x3;
                c.RA = 0x801b0898;
                SetStep_lib(c, m);
                goto L21;

            // Steps 3 through 6 each animate their own script and advance one step when their bit
            // of the word at 0x801d5284 is set: 4 for step 3, 8 for step 4, 0x10 for step 5 and
            // 0x20 for step 6.
            L4:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1204;
                c.A1 = c.S1;
                c.RA = 0x801b08b0;
                AnimateEntity_lib(c, m);
                c.V0 = 0x801d0000;
                c.V0 = mm.ReadU32(c.V0 + 0x5284);
                c.V0 = c.V0 & 0x4;
                if (c.V0 == 0) { goto L21; }
                c.A0 = 0x4;
                c.RA = 0x801b08d0;
                SetStep_lib(c, m);
                goto L21;

            L5:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1210;
                c.A1 = c.S1;
                c.RA = 0x801b08e8;
                AnimateEntity_lib(c, m);
                c.V0 = 0x801d0000;
                c.V0 = mm.ReadU32(c.V0 + 0x5284);
                c.V0 = c.V0 & 0x8;
                if (c.V0 == 0) { goto L21; }
                c.A0 = 0x5;
                c.RA = 0x801b0908;
                SetStep_lib(c, m);
                goto L21;

            L6:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x121c;
                c.A1 = c.S1;
                c.RA = 0x801b0920;
                AnimateEntity_lib(c, m);
                c.V0 = 0x801d0000;
                c.V0 = mm.ReadU32(c.V0 + 0x5284);
                c.V0 = c.V0 & 0x10;
                if (c.V0 == 0) { goto L21; }
                c.A0 = 0x6;
                c.RA = 0x801b0940;
                SetStep_lib(c, m);
                goto L21;

            L7:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1234;
                c.A1 = c.S1;
                c.RA = 0x801b0958;
                AnimateEntity_lib(c, m);
                c.V0 = 0x801d0000;
                c.V0 = mm.ReadU32(c.V0 + 0x5284);
                c.V0 = c.V0 & 0x20;
                if (c.V0 == 0) { goto L21; }
                c.A0 = 0x7;
                c.RA = 0x801b0978;
                SetStep_lib(c, m);
                goto L21;
            }
            // Step 7 drops out of the comparison tree here, sets the script at 0x80181244 and
            // shares the L10 tail that moves to 0xb when the animation returns 0.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1244;
            goto L10;

        // Step 9 reuses the step 2 script at 0x801811fc but moves to 0xa when it ends.
        L8:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x11fc;
            c.A1 = c.S1;
            c.RA = 0x801b09a0;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0) { goto L21; }
            c.A0 = 0xa;
            c.RA = 0x801b09b0;
            SetStep_lib(c, m);
            goto L21;

        // Step 10 sets its own script and falls into the L10 tail shared with step 7.
        L9:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x12c0;

        L10:
            c.A1 = c.S1;
            c.RA = 0x801b09c8;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0) { goto L21; }
            c.A0 = 0xb;
            c.RA = 0x801b09d8;
            SetStep_lib(c, m);
            goto L21;

        // Step 11 does not animate. Bit 0x800 moves it to 0xc and loads a 0x30 countdown into
        // +0x7e, and bit 0x1000 then moves it to 0xd. When both bits are set in the same call, the
        // later SetStep_lib to 0xd wins.
        L11:
            c.V0 = 0x801d0000;
            c.V0 = mm.ReadU32(c.V0 + 0x5284);
            c.V0 = c.V0 & 0x800;
            if (c.V0 != 0)
            {
                c.A0 = 0xc;
                c.RA = 0x801b0a00;
                SetStep_lib(c, m);
                c.V0 = 0x30;
                mm.WriteU16(c.S1 + 0x7e, (ushort)c.V0);
            }
            c.V0 = 0x801d0000;
            c.V0 = mm.ReadU32(c.V0 + 0x5284);
            c.V0 = c.V0 & 0x1000;
            if (c.V0 != 0) { goto L13; }
            goto L21;

        // Step 12 animates and counts +0x7e down from 0x30. At 0 it sets +0x56 to 2, clears bit
        // 0x800 in the shared word so step 11 does not send it straight back, and returns to 0xb.
        L12:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x12c8;
            c.A1 = c.S1;
            c.RA = 0x801b0a38;
            AnimateEntity_lib(c, m);
            c.V0 = mm.ReadU16(c.S1 + 0x7e);
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S1 + 0x7e, (ushort)c.V0);
            c.V0 = c.V0 & 0xffff;
            if (c.V0 != 0) { c.V0 = 0x2; }
            else
            {
                c.V0 = 0x2;
                mm.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = 0x801d0000;
                c.V0 = mm.ReadU32(c.V0 + 0x5284);
                c.V1 = 0xfffff7ff;
                c.V0 = c.V0 & c.V1;
                c.At = 0x801d0000;
                mm.WriteU32(c.At + 0x5284, c.V0);
                c.A0 = 0xb;
                c.RA = 0x801b0a78;
                SetStep_lib(c, m);
            }
            // Bit 0x1000 still leads to step 0xd from here, after +0x56 is set to 2.
            c.V0 = 0x801d0000;
            c.V0 = mm.ReadU32(c.V0 + 0x5284);
            c.V0 = c.V0 & 0x1000;
            if (c.V0 == 0)
            {
                c.V0 = 0x2;
                goto L21;
            }
            c.V0 = 0x2;
            mm.WriteU16(c.S1 + 0x56, (ushort)c.V0);

        L13:
            c.A0 = 0xd;
            c.RA = 0x801b0a9c;
            SetStep_lib(c, m);
            goto L21;

        // Step 0x10: with any of the low three bits of 0x80072f2c set, the word at +0xc grows by
        // 0x6000 per call up to 0x70000. For example, 0x6c000 becomes 0x72000 and is clamped to
        // 0x70000 by the signed compare. The entity then moves and collision is tested with 0x12
        // as the fourth argument.
        L14:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x12d0;
            c.A1 = c.S1;
            c.RA = 0x801b0ab4;
            AnimateEntity_lib(c, m);
            c.V0 = 0x80070000;
            c.V0 = mm.ReadU32(c.V0 + 0x2f2c);
            c.V0 = c.V0 & 0x7;
            if (c.V0 == 0) { c.V1 = 0x70000; }
            else
            {
                c.V1 = 0x70000;
                c.V0 = mm.ReadU32(c.S1 + 0xc);
                c.V0 = c.V0 + 0x6000;
                mm.WriteU32(c.S1 + 0xc, c.V0);
                c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                if (c.V0 != 0) { mm.WriteU32(c.S1 + 0xc, c.V1); }
                c.RA = 0x801b0af4;
                MoveEntity_lib(c, m);
                c.A0 = c.S1;
                c.A1 = 0x10;
                c.A2 = 0xc;
                c.A3 = 0x12;
                c.RA = 0x801b0b08;
                GetPlayerCollisionWith_lib(c, m);
                goto L15;
            }
            // Otherwise, when the word at 0x80073404 holds 8, 1 goes to 0x80073406 and 0xfff80000
            // to 0x800733e4. Then +0x6 is set to the halfword at 0x800733de minus 0x1c, and +0xc
            // is copied from 0x800733e4.
            c.V1 = 0x80070000;
            c.V1 = mm.ReadU32(c.V1 + 0x3404);
            c.V0 = 0x8;
            if (c.V1 != c.V0) { c.V0 = 0x1; }
            else
            {
                c.V0 = 0x1;
                c.At = 0x80070000;
                mm.WriteU16(c.At + 0x3406, (ushort)c.V0);
                c.V0 = 0xfff80000;
                c.At = 0x80070000;
                mm.WriteU32(c.At + 0x33e4, c.V0);
            }
            c.V0 = mm.ReadU16(c.S3 + 0x6);
            c.V0 = c.V0 - 0x1c;
            mm.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            c.V0 = mm.ReadU32(c.S3 + 0xc);
            mm.WriteU32(c.S1 + 0xc, c.V0);
        // Once the signed sum of +0x6 and the halfword at 0x80073092 reaches 172, +0x6 is clamped
        // so the sum is exactly 0xac, +0x56 is set to 2 and step 1 follows. For example, an offset
        // of 20 with +0x6 at 160 gives 180, so +0x6 becomes 152.
        L15:
            c.V1 = (uint)(short)mm.ReadU16(c.S4 + 0xe);
            c.V0 = (uint)(short)mm.ReadU16(c.S1 + 0x6);
            c.V0 = c.V0 + c.V1;
            c.V0 = (int)c.V0 < 172 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A1 = c.V1;
                goto L21;
            }
            c.A1 = c.V1;
            c.A0 = 0x1;
            c.V0 = 0xac;
            c.V0 = c.V0 - c.A1;
            mm.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            c.V0 = 0x2;
            mm.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.RA = 0x801b0b8c;
            SetStep_lib(c, m);
            goto L21;

        // Step 0xff: bits 0x1000 and 0x4000 of the halfword at 0x80097494 move the index at +0x7c
        // down or up, clearing +0x50 and +0x52 when it changes. Bit 0x1000 is tested first and
        // wins.
        L16:
            c.V1 = 0x80090000;
            c.V1 = mm.ReadU16(c.V1 + 0x7494);
            c.V0 = c.V1 & 0x1000;
            if (c.V0 == 0) { c.V0 = c.V1 & 0x4000; }
            else
            {
                c.V0 = c.V1 & 0x4000;
                c.V0 = mm.ReadU16(c.S1 + 0x7c);
                if (c.V0 == 0) { goto L19; }
                c.V0 = mm.ReadU16(c.S1 + 0x7c);
                mm.WriteU16(c.S1 + 0x50, (ushort)0);
                mm.WriteU16(c.S1 + 0x52, (ushort)0);
                c.V0 = c.V0 - 1;
                goto L17;
            }
            if (c.V0 == 0) { goto L18; }
            c.V0 = mm.ReadU16(c.S1 + 0x7c);
            // A0 still holds the 0x10 loaded before the step tree, so the index stops rising at
            // 16, and the decrement is skipped at 0, keeping it within 0 to 16.
            if (c.V0 == c.A0) { c.V0 = c.V0 << 2; goto L20; }
            c.V0 = c.V0 << 2;
            c.V0 = mm.ReadU16(c.S1 + 0x7c);
            mm.WriteU16(c.S1 + 0x50, (ushort)0);
            mm.WriteU16(c.S1 + 0x52, (ushort)0);
            c.V0 = c.V0 + 1;
        L17:
            mm.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
        L18:
            c.V0 = mm.ReadU16(c.S1 + 0x7c);
        L19:
            c.V0 = c.V0 << 2;
        // The index times 4 selects a word from the pointer table at 0x801812d8, which is passed
        // as the animation script; for example, index 3 reads 0x801812e4.
        L20:
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = mm.ReadU32(c.At + 0x12d8);
            c.A1 = c.S1;
            c.RA = 0x801b0c1c;
            AnimateEntity_lib(c, m);

        // Restores RA and S0 through S4 from the frame and releases the 0x30 bytes.
        L21:
            c.RA = mm.ReadU32(c.SP + 0x2c);
            c.S4 = mm.ReadU32(c.SP + 0x28);
            c.S3 = mm.ReadU32(c.SP + 0x24);
            c.S2 = mm.ReadU32(c.SP + 0x20);
            c.S1 = mm.ReadU32(c.SP + 0x1c);
            c.S0 = mm.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x30;
        }
    }
}
