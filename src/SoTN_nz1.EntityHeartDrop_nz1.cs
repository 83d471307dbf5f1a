/*
 * Per-frame update routines for game objects, each working on a CPU register context c and memory
 * m: the object's address arrives in A0, results come back in V0, and RA plus any S registers a
 * method uses are saved in a stack frame. Three of them are state machines keyed on the halfword
 * at object offset 44. The first chooses between destroying the object and forwarding to a handler
 * address it stores at +184, using a bit in a shared byte bitmap. The second renders a string into
 * a pixel buffer, uploads it and moves a list of nodes around it over several steps. The last
 * follows a parent object and spawns children on a timer. CheckColliderOffsets_nz1 stands apart:
 * it probes a list of offsets around an object and packs the hits into a bitmask. Objects are
 * removed through DestroyEntity_nz1, and calls through stored addresses go through
 * Dispatcher.Call.
 */
namespace Recompiled
{
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_nz1
    {
        /// <summary>
        /// Advances a step kept at +44 of the object in A0. Step 0 turns the parameter at +48 into
        /// a bitmap index (parameter + 264), saves it at +180, and destroys the object at once if
        /// that bit is already set. Otherwise it picks one of two handler addresses from a table
        /// and stores it at +184. On later steps below 5, a nonzero byte at +72 sets the bit and
        /// moves to step 5. Every path that keeps the object calls the handler at +184.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_nz1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // The object address moves to A2 because A0 is reused for the index and as the callee
            // argument. RA is saved because the calls below overwrite it.
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44u);
            // For a nonzero step, V0 becomes 1 for steps 1 to 4, which gates the bitmap update
            // below; step 5 and above only run the handler.
            if (c.V0 != 0)
            {
                c.V0 = (c.V0 < 5) ? 1u : 0;
            }
            else
            {
                c.V0 = (c.V0 < 5u) ? 1u : 0;
                c.V0 = a.ReadU16(c.A2 + 48u);
                // Example: parameter 3 gives index 267, stored at +180. Its bit lives in byte 267
                // >> 3 = 33 of the bitmap at 0x80040000 - 0x4114, at bit 267 & 7 = 3.
                c.A0 = c.V0 + 264u;
                c.V0 = c.A0;
                a.WriteU16(c.A2 + 180u, (ushort)c.V0);
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = c.V0 >> 3;
                c.At = 0x80040000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At - 0x4114u);
                c.V1 = c.A0 & 7;
                c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31));
                c.V0 = c.V0 & 1;
                // If the bit is clear, the parameter is restored and a handler is chosen. If it is
                // set, the object is destroyed and L1 skips the handler call.
                if (c.V0 == 0)
                {
                    c.A0 = c.A0 - 264u;
                }
                else
                {
                    c.A0 = c.A0 - 264u;
                    c.A0 = c.A2;
                    c.RA = 0x801B3318u;
                    DestroyEntity_nz1(c, m);
                    goto L1;
                }
                // The parameter indexes a table of halfwords at 0x80180000 + 0x111C, two bytes per
                // entry.
                c.V0 = c.A0 & 0xFFFF;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU16(c.At + 0x111C);
                // Values below 128 select the handler at 0x801B153C. Values from 128 up select
                // 0x801B1F50 and are reduced by 128, so 130 becomes 2.
                c.V0 = (c.A0 < 128) ? 1u : 0;
                if (c.V0 != 0)
                {
                    c.V0 = 0x801B0000u;
                    c.V0 = c.V0 + 0x153Cu;
                    a.WriteU32(c.A2 + 184u, c.V0);
                }
                else
                {
                    c.V0 = 0x801B0000u;
                    c.V0 = c.V0 + 0x1F50u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                    c.A0 = c.A0 - 128u;
                }
                // The table value plus 0x8000 replaces the parameter at +48 before the handler
                // runs; for the value 130 traced above this stores 0x8002.
                c.V0 = 0x8000u;
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.A2 + 48u, (ushort)c.V0);
                goto L0;
            }
            // Reloads the bitmap index saved at step 0; V0 still holds the below-5 test from the
            // branch above.
            c.A0 = a.ReadU16(c.A2 + 180u);
            if (c.V0 != 0)
            {
                // With a nonzero byte at +72, the bit for this index is set, so a later object
                // created with the same parameter is destroyed at its step 0. The step becomes 5,
                // which stops this update from repeating.
                c.V0 = a.ReadU8(c.A2 + 72u);
                if (c.V0 == 0)
                {
                    c.A1 = c.A0 >> 3;
                }
                else
                {
                    c.A1 = c.A0 >> 3;
                    c.A0 &= 7u;
                    c.V0 = 1u;
                    c.At = 0x80040000u;
                    c.At += c.A1;
                    c.V1 = a.ReadU8(c.At - 0x4114u);
                    c.V0 <<= (int)(c.A0 & 31);
                    c.V1 |= c.V0;
                    c.V0 = 5u;
                    c.At = 0x80040000u;
                    c.At += c.A1;
                    a.WriteU8(c.At - 0x4114u, (byte)c.V1);
                    a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                }
            }
        // Calls the handler stored at step 0 with the object in A0.
        L0:
            c.V0 = a.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 0x801B33D0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Restores RA and drops the 24-byte frame; the destroy path joins here without calling the
        // handler.
        L1:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Runs one step of a five-step sequence for the object in A0, chosen by the halfword at
        /// +44 through an address table at 0x801A0000 + 0x5AE8. Step 0 sets up the object and gets
        /// a slot index, step 1 positions the slot's node list around the object, and step 2
        /// renders the string into a buffer and uploads it. Step 3 moves the nodes over eight
        /// calls, and step 4 waits until a counter passes the limit at +0x30, then destroys the
        /// object. Steps 5 and above do nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_nz1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // S0 holds the object for the whole method; S0 to S3 and RA are saved because the
            // steps call out and use S1 to S3.
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = (c.V1 < 5) ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 0x5AE8);
                // Table entries are matched against known addresses so each step jumps to its
                // label; an unknown address is dispatched directly.
                switch (c.V0)
                {
                    case 0x801B3428u:
                        goto L0;
                    case 0x801B350Cu:
                        goto L1;
                    case 0x801B36E8u:
                        goto L3;
                    case 0x801B37C0u:
                        goto L4;
                    case 0x801B38C4u:
                        goto L7;
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            L0:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x0B34u;
                c.RA = 0x801B3438u;
                InitializeEntity_nz1(c, m);
                // Sets bit 0x10000 and toggles bit 0x8000000 in the flags at +0x34. A zero limit
                // at +0x30 is replaced by 96, which step 4 uses as its wait count.
                c.V1 = 0x00010000u;
                c.V0 = a.ReadU32(c.S0 + 0x34);
                c.A0 = a.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 | c.V1;
                c.V1 = 0x8000000u;
                c.V0 = c.V0 ^ c.V1;
                if (c.A0 != 0)
                {
                    a.WriteU32(c.S0 + 0x34, c.V0);
                }
                else
                {
                    a.WriteU32(c.S0 + 0x34, c.V0);
                    c.V0 = 96u;
                    a.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                }
                // Calls the function pointer at 0x80040000 - 0x3848 with 4 and 3, and sign-extends
                // its result from 16 bits. A result of -1 sets the step back to 0 so the next call
                // retries.
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                c.V0 = a.ReadU32(c.V0 - 0x3848);
                c.A1 = 3u;
                c.RA = 0x801B3478u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    a.WriteU16(c.S0 + 44u, (ushort)0u);
                    goto L8;
                }
                // Multiplies the index by 52 through shifts and adds: ((i * 2 + i) * 4 + i) * 4.
                // Index 2 gives 104, so A1 is 0x80086FEC + 104.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.A1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 0x34);
                c.V1 = 0x800000u;
                // Keeps the index at +0x64 for later steps and sets flag 0x800000.
                a.WriteU32(c.S0 + 0x64, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A1 == 0)
                {
                    a.WriteU32(c.S0 + 0x34, c.V0);
                }
                else
                {
                    // Walks the list starting at the slot address, each node linking to the next
                    // through its first word, and writes 8 to the halfword at +0x32 of each node
                    // until a null link.
                    a.WriteU32(c.S0 + 0x34, c.V0);
                    c.V0 = 8u;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                        c.A1 = a.ReadU32(c.A1);
                    }
                    while (c.A1 != 0);
                }
                // The data at +0x7C starts with two bytes: the first goes to +0x80, the second to
                // +0x82, and the pointer moves past them to what step 2 reads as the string.
                c.A0 = a.ReadU32(c.S0 + 0x7C);
                c.V0 = a.ReadU8(c.A0);
                a.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 0x7C);
                c.V1 = a.ReadU8(c.A0 + 0x1);
                c.V0 = c.V0 + 0x2;
                a.WriteU32(c.S0 + 0x7C, c.V0);
                a.WriteU16(c.S0 + 0x82, (ushort)c.V1);
                goto L8;
            L1:
                c.A0 = c.SP + 32u;
                c.A1 = 0;
                c.A2 = 0;
                c.V0 = 384u;
                a.WriteU16(c.SP + 34, (ushort)c.V0);
                c.V0 = 64u;
                a.WriteU16(c.SP + 32, (ushort)0u);
                a.WriteU16(c.SP + 36, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x82);
                c.A3 = 0;
                a.WriteU16(c.SP + 38, (ushort)c.V0);
                c.RA = 0x801B353Cu;
                SoTN_main.ClearImage(c, m);
                // Computes the same index * 52 slot address as step 0; here the walk starts at the
                // slot itself, numbering nodes from 0 in A2.
                c.V1 = a.ReadU32(c.S0 + 0x64);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0)
                {
                    c.A2 = 0;
                }
                else
                {
                    c.A2 = 0;
                    c.A0 = 0x80;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Node 0 is centred on the object position (+0x2, +0x6), its size taken
                        // from the low bytes of +0x80 and +0x82; for x 128 and +0x80 of 64, its x
                        // is 128 - 32 = 96.
                        if (c.A2 != 0)
                        {
                            c.V0 = 3u;
                        }
                        else
                        {
                            c.V0 = 3u;
                            c.V0 = 6u;
                            a.WriteU8(c.A1 + 7, (byte)c.V0);
                            c.V0 = 0x10u;
                            a.WriteU16(c.A1 + 26, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 0x80);
                            c.V1 = a.ReadU16(c.S0 + 0x2);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            a.WriteU16(c.A1 + 8, (ushort)c.V1);
                            c.V0 = a.ReadU16(c.S0 + 0x82);
                            c.V1 = a.ReadU16(c.S0 + 0x6);
                            a.WriteU8(c.A1 + 12, (byte)0x0);
                            a.WriteU8(c.A1 + 13, (byte)c.A0);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            a.WriteU16(c.A1 + 10, (ushort)c.V1);
                            c.V0 = a.ReadU8(c.S0 + 0x80);
                            a.WriteU8(c.A1 + 24, (byte)c.V0);
                            c.V1 = a.ReadU8(c.S0 + 0x82);
                            c.V0 = 0x1A1u;
                            a.WriteU16(c.A1 + 14, (ushort)c.V0);
                            c.V0 = 0x1FDu;
                            a.WriteU16(c.A1 + 38, (ushort)c.V0);
                            c.V0 = 8u;
                            a.WriteU16(c.A1 + 50, (ushort)c.V0);
                            a.WriteU8(c.A1 + 25, (byte)c.V1);
                            goto L2;
                        }
                        // Every later node spans from 4 units left of that centred area to 4 units
                        // right: with x 128 and +0x80 of 64, that is 92 to 164. The twelve byte
                        // fields are cleared before one group of four is set to 0x80.
                        a.WriteU8(c.A1 + 7, (byte)c.V0);
                        c.V1 = a.ReadU16(c.S0 + 0x80);
                        c.V0 = a.ReadU16(c.S0 + 0x2);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                        a.WriteU16(c.A1 + 32, (ushort)c.V0);
                        a.WriteU16(c.A1 + 8, (ushort)c.V0);
                        c.V1 = a.ReadU16(c.S0 + 0x80);
                        c.V0 = a.ReadU16(c.S0 + 0x2);
                        a.WriteU8(c.A1 + 40, (byte)0x0);
                        a.WriteU8(c.A1 + 28, (byte)0x0);
                        a.WriteU8(c.A1 + 16, (byte)0x0);
                        a.WriteU8(c.A1 + 4, (byte)0x0);
                        a.WriteU8(c.A1 + 41, (byte)0x0);
                        a.WriteU8(c.A1 + 29, (byte)0x0);
                        a.WriteU8(c.A1 + 17, (byte)0x0);
                        a.WriteU8(c.A1 + 5, (byte)0x0);
                        a.WriteU8(c.A1 + 42, (byte)0x0);
                        a.WriteU8(c.A1 + 30, (byte)0x0);
                        a.WriteU8(c.A1 + 18, (byte)0x0);
                        a.WriteU8(c.A1 + 6, (byte)0x0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                        a.WriteU16(c.A1 + 44, (ushort)c.V0);
                        a.WriteU16(c.A1 + 20, (ushort)c.V0);
                        c.V0 = 1u;
                        // Node 1 sets one group of bytes to 0x80 and lies 4 units above the area
                        // (y - +0x82 / 2 - 4). Node 2 and any beyond set the other group and lie 4
                        // units below.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = a.ReadU16(c.S0 + 0x82);
                            c.V0 = a.ReadU16(c.S0 + 0x6);
                            a.WriteU8(c.A1 + 42, (byte)c.A0);
                            a.WriteU8(c.A1 + 30, (byte)c.A0);
                            a.WriteU8(c.A1 + 18, (byte)c.A0);
                            a.WriteU8(c.A1 + 6, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4u;
                        }
                        else
                        {
                            c.V1 = a.ReadU16(c.S0 + 0x82);
                            c.V0 = a.ReadU16(c.S0 + 0x6);
                            a.WriteU8(c.A1 + 41, (byte)c.A0);
                            a.WriteU8(c.A1 + 29, (byte)c.A0);
                            a.WriteU8(c.A1 + 17, (byte)c.A0);
                            a.WriteU8(c.A1 + 5, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4u;
                        }
                        a.WriteU16(c.A1 + 46, (ushort)c.V0);
                        a.WriteU16(c.A1 + 34, (ushort)c.V0);
                        a.WriteU16(c.A1 + 22, (ushort)c.V0);
                        a.WriteU16(c.A1 + 10, (ushort)c.V0);
                        c.V0 = 0x1FCu;
                        a.WriteU16(c.A1 + 38, (ushort)c.V0);
                        c.V0 = 0x11u;
                        a.WriteU16(c.A1 + 50, (ushort)c.V0);
                    L2:
                        c.A1 = a.ReadU32(c.A1);
                        if (c.A1 == 0)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    while (true);
                    c.A2 = c.A2 + 1u;
                }
                // Moves the step from 1 to 2.
                c.V0 = a.ReadU16(c.S0 + 0x2C);
                c.V0 = c.V0 + 1u;
                goto L6;
            L3:
                c.V0 = a.ReadU16(c.S0 + 0x80);
                c.V1 = a.ReadU16(c.S0 + 0x82);
                c.V0 = c.V0 >> 1;
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.S2 = 0x80080000u;
                c.S2 = c.S2 - 0x101Cu;
                c.S1 = c.S2;
                c.A0 = a.ReadU32(c.S0 + 0x7C);
                c.A2 = 0;
                c.V0 = c.LO;
                if ((int)c.V0 <= 0)
                {
                    // The halfword at SP+40 is passed to BlitChar_nz1 by address and starts at 0.
                    a.WriteU16(c.SP + 40, (ushort)0x0);
                }
                else
                {
                    a.WriteU16(c.SP + 40, (ushort)0x0);
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU8(c.S1, (byte)0);
                        c.V0 = a.ReadU16(c.S0 + 0x80);
                        c.V1 = a.ReadU16(c.S0 + 0x82);
                        c.V0 = c.V0 >> 1;
                        c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.LO;
                        c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.S1 = c.S1 + 1u;
                    }
                    while (true);
                    c.S1 = c.S1 + 1u;
                    c.S1 = c.S2;
                }
                // Reads the string one byte at a time. A 0 ends it; a 1 resets the halfword at
                // SP+40 and moves the destination to the buffer start plus +0x80 * 8 bytes; any
                // other byte goes to BlitChar_nz1.
                c.S3 = 0x1u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.A0);
                    if (c.V0 == 0)
                    {
                        c.A1 = 0u;
                        break;
                    }
                    c.A1 = 0u;
                    if (c.V0 != c.S3)
                    {
                        c.A1 = c.SP + 40u;
                    }
                    else
                    {
                        c.A1 = c.SP + 40u;
                        c.V0 = a.ReadU16(c.S0 + 0x80);
                        c.A0 = c.A0 + 0x1;
                        a.WriteU16(c.SP + 40, (ushort)0x0000u);
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    // BlitChar_nz1 gets the string pointer, the SP+40 halfword, the destination
                    // and the row length +0x80 / 2 in bytes, and returns the next string pointer
                    // in V0.
                    c.A3 = a.ReadU16(c.S0 + 0x80);
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    c.RA = 0x801B3788u;
                    BlitChar_nz1(c, m);
                    c.A0 = c.V0;
                }
                // Uploads the buffer with LoadTPage in the libgpu order (pix, tp, abr, x, y, w,
                // h). tp, abr and x are 0, and y 384, width and height go on the stack, covering
                // the same area cleared in step 1.
                c.A0 = c.S2;
                c.V0 = 384u;
                a.WriteU32(c.SP + 16, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x80);
                c.A2 = 0;
                a.WriteU32(c.SP + 20, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x82);
                c.A3 = 0;
                a.WriteU32(c.SP + 24, c.V0);
                c.RA = 0x801B37B8u;
                SoTN_main.LoadTPage(c, m);
                // Moves to step 3 with the counter at +0x86 cleared.
                goto L5;
            // Step 3 runs for eight calls, with the counter at +0x86 counting them.
            L4:
                c.V0 = a.ReadU16(c.S0 + 0x86);
                c.V1 = a.ReadU32(c.S0 + 0x64);
                c.V0 = c.V0 + 0x1;
                a.WriteU16(c.S0 + 0x86, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80080000u;
                c.At = c.At + c.V0;
                // Unlike steps 0 and 1, the walk starts from the link stored in the slot's first
                // word.
                c.A1 = a.ReadU32(c.At + 0x6FEC);
                if (c.A1 == 0)
                {
                    c.A2 = 0;
                }
                else
                {
                    c.A2 = 0;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Each call moves edges by d = (+0x82 + 8) * counter / 8, rounding toward
                        // zero. With +0x82 of 32, d is 5 on the first call and 40 on the eighth.
                        if (c.A2 == 0)
                        {
                            c.V0 = a.ReadU16(c.S0 + 0x82);
                            c.V1 = a.ReadU16(c.S0 + 0x86);
                            c.V0 = c.V0 + 0x8u;
                            c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 0x7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = a.ReadU16(c.A1 + 0xA);
                            c.A0 = a.ReadU8(c.A1 + 0x12);
                            // The first node's +0x22 and +0x2E become its +0xA plus d, and its
                            // bytes at +0x12 and +0x6 drop by 0x10 per call.
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 0x10u;
                            a.WriteU16(c.A1 + 0x2E, (ushort)c.V1);
                            a.WriteU16(c.A1 + 0x22, (ushort)c.V1);
                            a.WriteU8(c.A1 + 0x12, (byte)c.A0);
                            a.WriteU8(c.A1 + 0x6, (byte)c.A0);
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.S0 + 0x82);
                            c.V1 = a.ReadU16(c.S0 + 0x86);
                            c.V0 = c.V0 + 0x8u;
                            c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 0x7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            // Other nodes get +0xA and +0x16 set to their +0x22 minus d, and their
                            // bytes at +0x29 and +0x1D drop by 0x10 per call.
                            c.V1 = a.ReadU16(c.A1 + 0x22);
                            c.A0 = a.ReadU8(c.A1 + 0x29);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 0x10u;
                            a.WriteU16(c.A1 + 0x16, (ushort)c.V1);
                            a.WriteU16(c.A1 + 0xA, (ushort)c.V1);
                            a.WriteU8(c.A1 + 0x29, (byte)c.A0);
                            a.WriteU8(c.A1 + 0x1D, (byte)c.A0);
                        }
                        c.A1 = a.ReadU32(c.A1);
                        if (c.A1 == 0)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    while (true);
                    c.A2 = c.A2 + 1u;
                }
                // Stays in step 3 until the counter reaches 8.
                c.V1 = a.ReadU16(c.S0 + 0x86);
                c.V0 = 8u;
                if (c.V1 != c.V0)
                {
                    goto L8;
                }
            // Shared exit for steps 2 and 3: clears the counter and advances the step.
            L5:
                c.V0 = a.ReadU16(c.S0 + 0x2C);
                a.WriteU16(c.S0 + 0x86, (ushort)0u);
                c.V0 = c.V0 + 0x1;
            L6:
                a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                goto L8;
            // Step 4 clears the halfword at +0x32 of the slot, then counts calls at +0x86. The
            // object is destroyed once the count exceeds the limit at +0x30; with 96 that is the
            // 97th call.
            L7:
                c.V1 = a.ReadU32(c.S0 + 0x64);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80080000u;
                c.At = c.At + c.V0;
                a.WriteU16(c.At + 0x701E, (ushort)0u);
                c.V0 = a.ReadU16(c.S0 + 0x86);
                c.V0 = c.V0 + 0x1;
                a.WriteU16(c.S0 + 0x86, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S0 + 0x86);
                c.V0 = a.ReadU16(c.S0 + 0x30);
                c.V0 = (c.V0 < c.V1) ? 1u : 0;
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801B3914u;
                    DestroyEntity_nz1(c, m);
                }
            }
        // Restores S0 to S3 and RA and drops the 80-byte frame.
        L8:
            c.RA = a.ReadU32(c.SP + 72);
            c.S3 = a.ReadU32(c.SP + 68);
            c.S2 = a.ReadU32(c.SP + 64);
            c.S1 = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 80u;
            return;
        }

        /// <summary>
        /// Walks a list of signed 16-bit offset pairs at A0, ended by the value 0x00FF, testing
        /// each point against the object whose pointer is stored at 0x80070000 - 0x3C48. For each
        /// pair, the x offset is added to that object's +0x2 when the low byte of A1 is nonzero and
        /// subtracted otherwise, and the y offset is added to its +0x6. The function at 0x80040000
        /// - 0x3844 is then called with the point and an output area at SP+16. The mask in S1
        /// shifts left per pair and gets bit 0 when the output word has bit 0 set; its low byte is
        /// returned in V0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_nz1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 76u, c.S1);
            c.S1 = 0x0;
            a.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = 0x000000FFu;
            a.WriteU32(c.SP + 84u, c.RA);
            // Starts at the terminator test; V0 = 0xFF is the value it compares against.
            goto L2;
        L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A nonzero flag in the low byte of A1 makes x the object's +0x2 plus the offset, and
            // a zero flag makes it minus the offset. The mask shifts before each test.
            if (c.V0 != 0)
            {
                c.S1 = c.S1 << 1;
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU32(c.V0 - 0x3C48u);
                c.V0 = a.ReadU16(c.V0 + 0x2);
                c.S0 = c.S0 + 0x2;
                c.V0 = c.V0 + c.A0;
                goto L1;
            }
            c.S1 = c.S1 << 1;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.V1 = a.ReadU16(c.S0);
            c.V0 = a.ReadU16(c.V0 + 0x2);
            c.S0 = c.S0 + 0x2;
            c.V0 = c.V0 - c.V1;
        L1:
            c.A0 = c.V0;
            // Both coordinates are truncated to signed 16 bits before the call.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.A2 = c.SP + 16u;
            c.A1 = a.ReadU16(c.V0 + 6);
            c.V0 = a.ReadU16(c.S0);
            c.A3 = 0;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x3844u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B3880u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Example: three pairs whose tests give bit 0 as 1, 0, 1 build the mask 0b101 = 5.
            // With more than eight pairs, only the last eight results survive the final & 0xFF.
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0)
            {
                // Each entry advances S0 by four bytes in all, two before the call and two after.
                c.S0 = c.S0 + 2u;
            }
            else
            {
                c.S0 = c.S0 + 2u;
                c.S1 = c.S1 | 1u;
            }
            c.V0 = 0x000000FFu;
        L2:
            c.V1 = (uint)(short)a.ReadU16(c.S0);
            c.A0 = a.ReadU16(c.S0);
            if (c.V1 != c.V0)
            {
                c.V0 = c.S2 & 0xFF;
                goto L0;
            }
            c.V0 = c.S2 & 0xFF;
            // Returns the mask's low byte in V0.
            c.V0 = c.S1 & 0xFF;
            c.RA = a.ReadU32(c.SP + 84);
            c.S2 = a.ReadU32(c.SP + 80);
            c.S1 = a.ReadU32(c.SP + 76);
            c.S0 = a.ReadU32(c.SP + 72);
            c.SP = c.SP + 88u;
            return;
        }

        /// <summary>
        /// Keeps the object in A0 attached to a parent whose pointer is at +0x80. Step 0
        /// initialises it, saves the parent's halfword +0x26 in +140, and then runs the step 1 body
        /// in the same call. Step 1 counts calls in the byte at +0x7C, spawns a child every sixth
        /// call, and copies the parent's +0x2 and +0x6 into its own. It destroys itself once the
        /// parent's +0x26 differs from the saved value. Other steps do nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_nz1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 0x00000001u;
            }
            else
            {
                c.V0 = 0x00000001u;
                if (c.V1 != c.V0)
                {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0B64;
            c.RA = 0x801B3A70u;
            InitializeEntity_nz1(c, m);

            c.V0 = a.ReadU32(c.S0 + 0x80);
            c.V0 = a.ReadU16(c.V0 + 0x26);
            a.WriteU16(c.S0 + 140, (ushort)c.V0);
        // Old counter values 0 to 4 just increment. At 5 a child is requested and the counter
        // resets to 0, so spawns come every sixth call.
        L0:
            c.V0 = a.ReadU8(c.S0 + 0x7C);
            c.V1 = c.V0 + 0x1;
            c.V0 = (c.V0 < 0x5u) ? 1u : 0;
            if (c.V0 != 0)
            {
                a.WriteU8(c.S0 + 0x7C, (byte)c.V1);
            }
            else
            {

                a.WriteU8(c.S0 + 0x7C, (byte)c.V1);
                // The function at 0x801B038C is called with the range 0x80080000 - 0x27A8 to that
                // plus 0x1780 and returns an object address in V0; a zero result skips the child
                // setup.
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27A8u;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801B3AACu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038Cu);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 0x00000002u;
                }
                else
                {
                    // The child is set up from this object, then its +0x26 is set to 2, its +0x28
                    // to 0x801B1DB0, and its +0x30 is copied from this object.
                    c.A0 = 0x00000002u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801B3AC4u;
                    CreateEntityFromEntity_nz1(c, m);
                    c.V0 = 0x00000002u;
                    a.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801B0000u;
                    c.V0 = c.V0 + 0x1DB0;
                    a.WriteU32(c.S1 + 0x28, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x30);
                    a.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                }

                // The counter resets even when no child was obtained.
                a.WriteU8(c.S0 + 0x7C, (byte)0);
            }
            // Follows the parent's position by copying its +0x2 and +0x6 on each call.
            c.V0 = a.ReadU32(c.S0 + 0x80);
            c.V1 = a.ReadU32(c.S0 + 0x80);
            c.V0 = a.ReadU16(c.V0 + 2);
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 6);
            c.V1 = a.ReadU32(c.S0 + 0x80);
            a.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V1 = a.ReadU16(c.V1 + 0x26);
            c.V0 = a.ReadU16(c.S0 + 140);
            // A change in the parent's +0x26 since step 0 ends this object.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801B3B24u;
                DestroyEntity_nz1(c, m);
            }

        // Restores S0, S1 and RA and drops the 32-byte frame.
        L1:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32u;
            return;
        }
    }
}
