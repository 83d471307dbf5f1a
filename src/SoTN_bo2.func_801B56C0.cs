/*
 * Drives one entity whose record pointer arrives in A0, with the state halfword at +44 choosing
 * between one-time setup (0), the per-call update (1), or an immediate return for any other value.
 * Setup stores a list head at +124, arms a 320-step countdown at +128, and then continues into the
 * update in the same call. The update counts down, plays a positional sound every 32 steps and
 * spawns three rotating quads every 4 steps. It then projects each active quad through the GTE,
 * and then fades and animates them. The entity goes to the routine at 0x801AAA88 when the
 * countdown ends or the setup's indirect call returns -1.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B56C0(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // Reserves a 112-byte frame and saves S0–S5 and RA at SP+80..+104, because the calls below
        // change them. S2 is saved before it takes over A0 as the entity pointer for the whole
        // body.
        c.SP = c.SP - 112;
        memory.WriteU32((c.SP + 88), c.S2);
        c.S2 = c.A0;
        memory.WriteU32((c.SP + 104), c.RA);
        memory.WriteU32((c.SP + 100), c.S5);
        memory.WriteU32((c.SP + 96), c.S4);
        memory.WriteU32((c.SP + 92), c.S3);
        memory.WriteU32((c.SP + 84), c.S1);
        memory.WriteU32((c.SP + 80), c.S0);
        // State 0 runs setup and then falls into the update in this same call. State 1 runs only
        // the update, and any other value sets done and skips to the register restore.
        c.V1 = memory.ReadU16((c.S2 + 44));
        bool done = false;
        bool destroy = false;
        if (c.V1 == 0)
        {
            c.V0 = 1;
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 1256);
            c.RA = 0x801B5714;
            // Runs before the entity fields below are written, so the values stored afterwards at
            // +52, +100, +124 and +128 are the ones that remain.
            BO2_InitializeEntity(c, m);
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32((c.V0 - 14408));
            c.A1 = 128;
            c.RA = 0x801B572C;
            // Indirect call through the word at 0x80040000-14408, with A0=4 and A1=128. Its V0
            // result is cut to a signed 16-bit index, and -1 sends the entity straight to
            // destruction.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> (int)16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = (c.A0 << 1);
                // Sets destroy while done stays false, so the countdown and spawn code are skipped
                // but the destruction call below still runs.
                destroy = true;
            }
            else
            {
                // Multiplies the index by 52 through shifts and adds, ((2a+a)*4+a)*4. Index 3
                // gives 156, so the list head becomes 0x80080000+28652+156, and entries lie 52
                // bytes apart.
                c.V0 = (c.A0 << 1);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (c.V0 << 2);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (c.V0 << 2);
                c.V1 = 0x80080000;
                c.V1 = (c.V1 + 28652);
                c.S0 = (c.V0 + c.V1);
                c.V0 = memory.ReadU32((c.S2 + 52));
                c.V1 = 0x800000;
                // The index is kept at +100 and the head at +124. Every later loop starts from
                // +124, so the head must be stored before the update runs.
                memory.WriteU32((c.S2 + 100), c.A0);
                memory.WriteU32((c.S2 + 124), c.S0);
                // Bit 0x800000 is set in the word at +52 on both branches; only the node loop is
                // skipped when the head is zero.
                c.V0 = (c.V0 | c.V1);
                if (c.S0 == 0)
                {
                    memory.WriteU32((c.S2 + 52), c.V0);
                }
                else
                {
                    memory.WriteU32((c.S2 + 52), c.V0);
                    c.A1 = 23;
                    c.A0 = 547;
                    c.V1 = 8;
                    // Follows the next pointer at +0 until it reads zero. Each node gets fixed
                    // halfwords at +26, +14 and +50, plus a copy of the entity's +36 halfword in
                    // its +38.
                    do
                    {
						Interrupts.Poll(c, m);
                        memory.WriteU16((c.S0 + 26), (ushort)(c.A1 & 0xFFFF));
                        memory.WriteU16((c.S0 + 14), (ushort)(c.A0 & 0xFFFF));
                        c.V0 = memory.ReadU16((c.S2 + 36));
                        memory.WriteU16((c.S0 + 50), (ushort)(c.V1 & 0xFFFF));
                        memory.WriteU16((c.S0 + 38), (ushort)(c.V0 & 0xFFFF));
                        c.S0 = memory.ReadU32((c.S0 + 0));
                    } while (c.S0 != 0);
                }
                // Countdown length: the update runs 320 steps before destruction.
                c.V0 = 320;
                memory.WriteU16((c.S2 + 128), (ushort)(c.V0 & 0xFFFF));
            }
        }
        else
        {
            c.V0 = 1;
            done = c.V1 != c.V0;
        }

        if (!done)
        {
            if (!destroy)
            {
                // Decrements the countdown and tests only the low 16 bits of the result. A count
                // of 1 becomes 0 and triggers destruction, while a stored 0 wraps to 0xFFFF and
                // keeps running. V1 keeps the new count for the checks below.
                c.V0 = memory.ReadU16((c.S2 + 128));
                c.V1 = c.V0 - 1;
                c.V0 = (c.V1 << 16);
                if (c.V0 != 0)
                {
                    memory.WriteU16((c.S2 + 128), (ushort)(c.V1 & 0xFFFF));
                }
                else
                {
                    memory.WriteU16((c.S2 + 128), (ushort)(c.V1 & 0xFFFF));
                    destroy = true;
                }
            }

            if (destroy)
            {
                c.A0 = c.S2;
                c.RA = 0x801B57D0;
                // Passes the entity in A0 to the destruction routine; after it only the register
                // restore runs.
                Dispatcher.Call(c, m, 0x801AAA88);
            }
            else
            {
                // Tests the decremented count, so from 320 the sound first plays at 288 and then
                // every 32 steps down to 32, nine times in all.
                c.V0 = (c.V1 & 31);
                if (c.V0 == 0)
                {
                    c.A0 = 1633;
                    c.RA = 0x801B57EC;
                    BO2_PlaySfxPositional(c, m);
                }
                c.V0 = memory.ReadU16((c.S2 + 128));
                // When the count is a multiple of 4, the base angle at +156 drops by 32 and a
                // spawn pass runs.
                c.V0 = (c.V0 & 3);
                if (c.V0 == 0)
                {
                    c.V0 = memory.ReadU16((c.S2 + 156));
                    c.V1 = unchecked((uint)(short)memory.ReadU16((c.S2 + 128)));
                    c.V0 = c.V0 - 32;
                    memory.WriteU16((c.S2 + 156), (ushort)(c.V0 & 0xFFFF));
                    // S1 = min(count, 128). It is written into all twelve vertex bytes of each new
                    // quad, so quads spawned in the last 128 steps start lower; at count 100 they
                    // start at 100.
                    c.V0 = ((int)c.V1 < 129) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.S4 = 0;
                    }
                    else
                    {
                        c.S4 = 0;
                        c.V1 = 128;
                    }
                    c.S1 = c.V1;
                    c.S3 = 0;

                    // Makes exactly three passes, because S4 counts passes whether or not a node
                    // was found. S3 grows by 1365 per pass, about a third of the 4096 units per
                    // turn that RotMatrix uses, so the quads' angle offsets are 0, 1365 and 2730.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = memory.ReadU32((c.S2 + 124));
                        c.A1 = 2;
                        c.RA = 0x801B5834;
                        // Each pass searches from the list head again with A1=2, and a zero result
                        // leaves the pass empty.
                        BO2_FindFirstUnkPrim2(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.S4 = (c.S4 + 1);
                        }
                        else
                        {
                            c.S4 = (c.S4 + 1);
                            c.A0 = c.S0;
                            c.RA = 0x801B5848;
                            BO2_UnkPolyFunc2(c, m);
                            // The node linked at +0 holds the quad's motion data. Its +32 (frame
                            // number) and +34 (frame delay) are cleared, +20 becomes the rotation
                            // angle (base +156 plus S3 plus the random value), and +22, the y
                            // translation, starts at 0.
                            c.V0 = memory.ReadU32((c.S0 + 0));
                            memory.WriteU16((c.V0 + 32), (ushort)(0 & 0xFFFF));
                            c.V0 = memory.ReadU32((c.S0 + 0));
                            memory.WriteU16((c.V0 + 34), (ushort)(0 & 0xFFFF));
                            c.RA = 0x801B5860;
                            Random_bo2(c, m);
                            c.V1 = memory.ReadU16((c.S2 + 156));
                            c.A0 = memory.ReadU32((c.S0 + 0));
                            c.V1 = (c.V1 + c.S3);
                            c.V1 = (c.V1 + c.V0);
                            memory.WriteU16((c.A0 + 20), (ushort)(c.V1 & 0xFFFF));
                            c.V0 = memory.ReadU32((c.S0 + 0));
                            memory.WriteU16((c.V0 + 22), (ushort)(0 & 0xFFFF));
                            memory.WriteU8((c.S0 + 42), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 41), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 40), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 30), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 29), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 28), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 18), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 17), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 16), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 6), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 5), (byte)(c.S1 & 0xFF));
                            memory.WriteU8((c.S0 + 4), (byte)(c.S1 & 0xFF));
                            // Steps onto that linked node and sets its +50 halfword to 8.
                            c.S0 = memory.ReadU32((c.S0 + 0));
                            c.V0 = 8;
                            memory.WriteU16((c.S0 + 50), (ushort)(c.V0 & 0xFFFF));
                        }
                        c.V0 = ((int)c.S4 < 3) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.S3 = (c.S3 + 1365);
                    }
                    c.S3 = (c.S3 + 1365);
                }

                // Sets the projection distance to 512 and the screen offset to the entity's signed
                // halfwords at +2 and +6, so every quad below is placed relative to the entity.
                c.A0 = 512;
                c.RA = 0x801B58D0;
                Recompiled.SoTN_main.SetGeomScreen(c, m);
                c.A0 = unchecked((uint)(short)memory.ReadU16((c.S2 + 2)));
                c.A1 = unchecked((uint)(short)memory.ReadU16((c.S2 + 6)));
                c.RA = 0x801B58E0;
                Recompiled.SoTN_main.SetGeomOffset(c, m);
                // Vertex table: six words hold three vertices for RTPT, and two more words at +24
                // hold a fourth vertex for RTPS.
                c.S4 = 0x80180000;
                c.S4 = (c.S4 + 6860);
                c.V0 = unchecked((uint)(short)memory.ReadU16((c.S2 + 6)));
                c.S0 = memory.ReadU32((c.S2 + 124));
                if (c.S0 == 0)
                {
                    // S3, the entity y at +6 plus 8, is the largest y allowed for the last two
                    // projected vertices.
                    c.S3 = (c.V0 + 8);
                }
                else
                {
                    c.S3 = (c.V0 + 8);
                    c.S1 = (c.SP + 40);
                    do
                    {
						Interrupts.Poll(c, m);
                        c.V1 = memory.ReadU8((c.S0 + 43));
                        c.V0 = 8;
                        // Only nodes whose byte at +43 equals 8 are projected; all others are
                        // still walked via +0.
                        if (c.V1 != c.V0)
                        {
                            c.A0 = c.S1;
                        }
                        else
                        {
                            c.A0 = c.S1;
                            // Builds the translation (0, linked +22, 512) at SP+24 and the angles
                            // (0, linked +20, 384) at SP+16. Both feed the matrix at SP+40:
                            // TransMatrix fills its translation and RotMatrix its rotation part.
                            memory.WriteU32((c.SP + 24), 0);
                            c.V0 = memory.ReadU32((c.S0 + 0));
                            c.A1 = (c.SP + 24);
                            c.V1 = unchecked((uint)(short)memory.ReadU16((c.V0 + 22)));
                            c.V0 = 512;
                            memory.WriteU32((c.SP + 32), c.V0);
                            memory.WriteU32((c.SP + 28), c.V1);
                            c.RA = 0x801B5930;
                            Recompiled.SoTN_main.TransMatrix(c, m);
                            c.A0 = c.S1;
                            c.RA = 0x801B5938;
                            Recompiled.SoTN_main.SetTransMatrix(c, m);
                            c.A0 = (c.SP + 16);
                            memory.WriteU16((c.SP + 16), (ushort)(0 & 0xFFFF));
                            c.V0 = memory.ReadU32((c.S0 + 0));
                            c.A1 = c.S1;
                            c.V1 = memory.ReadU16((c.V0 + 20));
                            c.V0 = 384;
                            memory.WriteU16((c.SP + 20), (ushort)(c.V0 & 0xFFFF));
                            memory.WriteU16((c.SP + 18), (ushort)(c.V1 & 0xFFFF));
                            c.RA = 0x801B595C;
                            Recompiled.SoTN_main.RotMatrix(c, m);
                            c.A0 = c.S1;
                            c.RA = 0x801B5964;
                            Recompiled.SoTN_main.SetRotMatrix(c, m);
                            c.V1 = memory.ReadU32((c.S4 + 0));
                            Gte.Write((int)0, c.V1);
                            c.V1 = memory.ReadU32((c.S4 + 4));
                            Gte.Write((int)1, c.V1);
                            c.V1 = memory.ReadU32((c.S4 + 8));
                            Gte.Write((int)2, c.V1);
                            c.V1 = memory.ReadU32((c.S4 + 12));
                            Gte.Write((int)3, c.V1);
                            c.V1 = memory.ReadU32((c.S4 + 16));
                            Gte.Write((int)4, c.V1);
                            c.V1 = memory.ReadU32((c.S4 + 20));
                            Gte.Write((int)5, c.V1);
                            // RTPT projects the three table vertices with the current matrices,
                            // and screen registers 12–14 are stored at +8, +20 and +32. The fourth
                            // vertex's result goes to +44, so the quad's four packed x/y words sit
                            // 12 bytes apart.
                            Gte.Rtpt(12, false);
                            c.V1 = Gte.Read((int)12);
                            memory.WriteU32((c.S0 + 8), c.V1);
                            c.V1 = Gte.Read((int)13);
                            memory.WriteU32((c.S0 + 20), c.V1);
                            c.V1 = Gte.Read((int)14);
                            memory.WriteU32((c.S0 + 32), c.V1);
                            c.V0 = (c.S4 + 24);
                            c.V1 = memory.ReadU32((c.V0 + 0));
                            Gte.Write((int)0, c.V1);
                            c.V1 = memory.ReadU32((c.V0 + 4));
                            Gte.Write((int)1, c.V1);
                            Gte.Rtps(12, false);
                            c.V0 = (c.S0 + 44);
                            c.V1 = Gte.Read((int)14);
                            memory.WriteU32((c.V0 + 0), c.V1);
                            Gte.Avsz4();
                            c.T4 = Gte.Read((int)19);
                            c.T4 = (uint)((int)c.T4 >> (int)2);
                            memory.WriteU32((c.S5 + 0), c.T4);
                            c.V0 = ((int)c.S5 < 129) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = memory.ReadU16((c.S2 + 36));
                                c.V0 = c.V0 - 1;
                            }
                            else
                            {
                                c.V0 = memory.ReadU16((c.S2 + 36));
                                c.V0 = c.V0 + 1;
                            }
                            memory.WriteU16((c.S0 + 38), (ushort)(c.V0 & 0xFFFF));
                            // The GTE packs y into the upper halfword, so +34 and +46 are the y
                            // values of the third and fourth vertices. Each is clamped to S3 when
                            // larger: with entity y 100, a projected y of 130 becomes 108.
                            c.V0 = unchecked((uint)(short)memory.ReadU16((c.S0 + 34)));
                            c.V0 = ((int)c.S3 < (int)c.V0) ? 1u : 0u;
                            if (c.V0 != 0)
                            {
                                memory.WriteU16((c.S0 + 34), (ushort)(c.S3 & 0xFFFF));
                            }
                            c.V0 = unchecked((uint)(short)memory.ReadU16((c.S0 + 46)));
                            c.V0 = ((int)c.S3 < (int)c.V0) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = 55;
                            }
                            else
                            {
                                c.V0 = 55;
                                memory.WriteU16((c.S0 + 46), (ushort)(c.S3 & 0xFFFF));
                            }
                            // Halfword +50 becomes 55 for every projected node, whichever clamp
                            // branch ran.
                            memory.WriteU16((c.S0 + 50), (ushort)(c.V0 & 0xFFFF));
                        }
                        c.S0 = memory.ReadU32((c.S0 + 0));
                    } while (c.S0 != 0);
                    // Reloads the head for the fade pass; if the head was zero, S0 is still zero
                    // and both passes are skipped.
                    c.S0 = memory.ReadU32((c.S2 + 124));
                }
                if (c.S0 != 0)
                {
                    do
                    {
						Interrupts.Poll(c, m);
                        c.V1 = memory.ReadU8((c.S0 + 43));
                        c.V0 = 8;
                        if (c.V1 == c.V0)
                        {
                            // Every step moves the linked node's y translation by -3 and its angle
                            // by +48, so each quad keeps drifting and turning while it fades.
                            c.V1 = memory.ReadU32((c.S0 + 0));
                            c.V0 = memory.ReadU16((c.V1 + 22));
                            c.V0 = c.V0 - 3;
                            memory.WriteU16((c.V1 + 22), (ushort)(c.V0 & 0xFFFF));
                            c.V1 = memory.ReadU32((c.S0 + 0));
                            c.V0 = memory.ReadU16((c.V1 + 20));
                            c.V0 = c.V0 + 48;
                            memory.WriteU16((c.V1 + 20), (ushort)(c.V0 & 0xFFFF));
                            c.V0 = memory.ReadU8((c.S0 + 4));
                            // Adding 254 to a byte subtracts 2 modulo 256, so a quad starting at
                            // 128 reaches zero after 64 steps and is then hidden.
                            c.V0 = c.V0 + 254;
                            memory.WriteU8((c.S0 + 4), (byte)(c.V0 & 0xFF));
                            c.V1 = memory.ReadU8((c.S0 + 4));
                            bool hide = true;
                            if (c.V1 != 0)
                            {
                                c.V0 = memory.ReadU8((c.S0 + 4));
                                c.A0 = memory.ReadU32((c.S0 + 0));
                                // Copies the new value into all twelve vertex bytes; V1 and the
                                // re-read V0 hold the same byte.
                                memory.WriteU8((c.S0 + 6), (byte)(c.V1 & 0xFF));
                                memory.WriteU8((c.S0 + 5), (byte)(c.V1 & 0xFF));
                                memory.WriteU8((c.S0 + 42), (byte)(c.V0 & 0xFF));
                                memory.WriteU8((c.S0 + 41), (byte)(c.V0 & 0xFF));
                                memory.WriteU8((c.S0 + 40), (byte)(c.V0 & 0xFF));
                                memory.WriteU8((c.S0 + 30), (byte)(c.V0 & 0xFF));
                                memory.WriteU8((c.S0 + 29), (byte)(c.V0 & 0xFF));
                                memory.WriteU8((c.S0 + 28), (byte)(c.V0 & 0xFF));
                                memory.WriteU8((c.S0 + 18), (byte)(c.V0 & 0xFF));
                                memory.WriteU8((c.S0 + 17), (byte)(c.V0 & 0xFF));
                                memory.WriteU8((c.S0 + 16), (byte)(c.V0 & 0xFF));
                                // Linked +34 is a delay: while nonzero it counts down and the
                                // frame stays. At zero, frame +32 advances and the delay resets to
                                // 3, so each frame lasts four steps. Frames 1 to 13 are shown, and
                                // reaching 14 hides the quad about 52 steps after spawning.
                                c.V0 = unchecked((uint)(short)memory.ReadU16((c.A0 + 34)));
                                if (c.V0 != 0)
                                {
                                    c.V1 = c.V0;
                                    c.V0 = c.V1 - 1;
                                    memory.WriteU16((c.A0 + 34), (ushort)(c.V0 & 0xFFFF));
                                    hide = false;
                                }
                                else
                                {
                                    c.V1 = c.V0;
                                    c.V0 = memory.ReadU16((c.A0 + 32));
                                    c.V0 = c.V0 + 1;
                                    memory.WriteU16((c.A0 + 32), (ushort)(c.V0 & 0xFFFF));
                                    c.V0 = memory.ReadU32((c.S0 + 0));
                                    c.V1 = unchecked((uint)(short)memory.ReadU16((c.V0 + 32)));
                                    c.V0 = ((int)c.V1 < 14) ? 1u : 0u;
                                    if (c.V0 != 0)
                                    {
                                        // Reads the word at 0x801A0000+5872 plus 4×frame, then
                                        // takes the bytes at offsets 16, 18, 20 and 22 from the
                                        // address it holds. Each byte fills two of the pairs
                                        // +12/+13, +24/+25, +36/+37 and +48/+49.
                                        c.V0 = (c.V1 << 2);
                                        c.At = 0x801A0000;
                                        c.At = (c.At + c.V0);
                                        c.V0 = memory.ReadU32((c.At + 5872));
                                        c.V0 = c.V0 + 16;
                                        c.V1 = memory.ReadU8((c.V0 + 0));
                                        c.V0 = c.V0 + 2;
                                        memory.WriteU8((c.S0 + 36), (byte)(c.V1 & 0xFF));
                                        memory.WriteU8((c.S0 + 12), (byte)(c.V1 & 0xFF));
                                        c.V1 = memory.ReadU8((c.V0 + 0));
                                        c.V0 = c.V0 + 2;
                                        memory.WriteU8((c.S0 + 25), (byte)(c.V1 & 0xFF));
                                        memory.WriteU8((c.S0 + 13), (byte)(c.V1 & 0xFF));
                                        c.V1 = memory.ReadU8((c.V0 + 0));
                                        memory.WriteU8((c.S0 + 48), (byte)(c.V1 & 0xFF));
                                        memory.WriteU8((c.S0 + 24), (byte)(c.V1 & 0xFF));
                                        c.V0 = memory.ReadU8((c.V0 + 2));
                                        c.V1 = memory.ReadU32((c.S0 + 0));
                                        memory.WriteU8((c.S0 + 49), (byte)(c.V0 & 0xFF));
                                        memory.WriteU8((c.S0 + 37), (byte)(c.V0 & 0xFF));
                                        c.V0 = 3;
                                        memory.WriteU16((c.V1 + 34), (ushort)(c.V0 & 0xFFFF));
                                        hide = false;
                                    }
                                    else
                                    {
                                        c.V0 = (c.V1 << 2);
                                    }
                                }
                            }
                            // Reached when the fade value hits zero or the frame number reaches
                            // 14; the node is then passed to func_801B2E8C.
                            if (hide)
                            {
                                c.A0 = c.S0;
                                c.RA = 0x801B5B24;
                                func_801B2E8C(c, m);
                                continue;
                            }
                        }
                        c.S0 = memory.ReadU32((c.S0 + 0));
                    } while (c.S0 != 0);
                }
            }
        }

        // Restores the saved registers and releases the 112-byte frame; every path, including the
        // early state exits, ends here.
        c.RA = memory.ReadU32((c.SP + 104));
        c.S5 = memory.ReadU32((c.SP + 100));
        c.S4 = memory.ReadU32((c.SP + 96));
        c.S3 = memory.ReadU32((c.SP + 92));
        c.S2 = memory.ReadU32((c.SP + 88));
        c.S1 = memory.ReadU32((c.SP + 84));
        c.S0 = memory.ReadU32((c.SP + 80));
        c.SP = c.SP + 112;
        return;
    }

}
