/*
 * Runs one frame of a spinning projectile entity whose record address arrives in A0 and stays in
 * S7 for the whole call. The halfword at +0x2C is a state number. State 0 sets up the entity and
 * its primitive list, starts a sound and moves to state 1. State 1 turns and falls under gravity,
 * replays the sound with falling volume, and switches to state 2 on a hit. State 2 falls with
 * lighter gravity until the entity is destroyed below Y 256. Unless the entity was destroyed this
 * frame, a second pass over the linked primitive list places the head quad around the entity's
 * centre and advances up to four delayed copies that fade through a colour table.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Auto-generated MIPS-to-C# static recompilation.
    /// Game: Castlevania: Symphony of the Night
    /// </summary>
    public static partial class SoTN_bo6
    {
        /// <summary>BO6_RicEntitySubwpnThrownAxe</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntitySubwpnThrownAxe(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            bool destroy = false;
            long product;
            // A 0x50-byte frame saves RA, FP and S0–S7, and the epilogue restores them. Stack
            // +0x10 counts list entries inside both loops, and stack +0x18 holds a small temporary
            // value.
            c.SP -= 0x50;
            mem.WriteU32(c.SP + 0x0044, c.S7);
            c.S7 = c.A0;
            mem.WriteU32(c.SP + 0x004C, c.RA);
            mem.WriteU32(c.SP + 0x0048, c.FP);
            mem.WriteU32(c.SP + 0x0040, c.S6);
            mem.WriteU32(c.SP + 0x003C, c.S5);
            mem.WriteU32(c.SP + 0x0038, c.S4);
            mem.WriteU32(c.SP + 0x0034, c.S3);
            mem.WriteU32(c.SP + 0x0030, c.S2);
            mem.WriteU32(c.SP + 0x002C, c.S1);
            mem.WriteU32(c.SP + 0x0028, c.S0);
            // The state halfword at +0x2C selects the branch: 1 is flight, 0 is setup and 2 is
            // after the bounce. Any other value skips movement and only runs the drawing pass
            // below.
            c.V1 = mem.ReadU16(c.S7 + 0x002C);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                // spin angle step
                c.V0 = mem.ReadU16(c.S7 + 0x0014);
                // The facing halfword at +0x14 sets the spin direction. Facing 0 adds 0x80 to the
                // angle each frame and any other value subtracts 0x80; state 2 turns the opposite
                // way at 0xC0.
                if (c.V0 == 0u)
                {
                    c.A1 = 0x80u;
                }
                else
                {
                    c.A1 = 0xFFFFFF80u;
                }
                c.V0 = mem.ReadU16(c.S7 + 0x007C);
                c.V0 = c.A1 + c.V0;
                mem.WriteU16(c.S7 + 0x007C, (ushort)c.V0);
                // The sound plays when the low ten bits of the new angle are zero. That happens
                // every 0x400 / 0x80 = 8 frames. Both starting angles, 0xC00 and 0x400, have zero
                // low bits, so the first replay comes 8 frames after setup. A0 = 0x60C is set
                // before the test so the call receives it.
                c.V0 = c.V0 & 0x3FFu;
                c.A0 = 0x60Cu;
                if (c.V0 == 0u)
                {
                    // looping sound with fading volume
                    c.A1 = mem.ReadU32(c.S7 + 0x0098);
                    // The callee address is the word at 0x8003C858. It gets A0 = 0x60C, A1 = the
                    // volume at +0x98 and A2 = 0.
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                    c.A2 = 0u;
                    c.RA = 0x801C5120;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.S7 + 0x0098);
                    // Volume drops by 8 after each play and is clamped at 0. Starting from 0x7F
                    // the plays pass 127, 119, … 7, which is 16 plays; the next drop gives -1,
                    // which is stored as 0, so all later plays pass 0.
                    c.V0 = c.V0 - 8u;
                    if ((int)c.V0 >= 0)
                    {
                        mem.WriteU32(c.S7 + 0x0098, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S7 + 0x0098, 0u);
                    }
                }
                // gravity, capped
                c.V0 = mem.ReadU32(c.S7 + 0x000C);
                c.V1 = 0x80000u;
                // Y velocity at +0xC grows by 0x4400 per frame and is capped at 0x80000 by a
                // signed compare. From the setup value of -0x60000 it takes 23 frames to turn
                // positive, since 22 × 0x4400 is still short of 0x60000.
                c.V0 = c.V0 + 0x4400u;
                mem.WriteU32(c.S7 + 0x000C, c.V0);
                c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    mem.WriteU32(c.S7 + 0x000C, c.V1);
                }
                // Positions are 32-bit values. Y at +0x4 gains the Y velocity and X at +0x0 gains
                // the X velocity at +0x8. The halfword at +0x6 is then read signed, and a value of
                // 257 or more destroys the entity and skips the bounce test. The drawing pass uses
                // the halfwords at +0x2 and +0x6 as the centre.
                c.V0 = mem.ReadU32(c.S7 + 0x0004);
                c.V1 = mem.ReadU32(c.S7 + 0x000C);
                c.A0 = mem.ReadU32(c.S7 + 0x0008);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S7 + 0x0004, c.V0);
                c.V0 = mem.ReadU32(c.S7);
                c.V1 = (uint)(short)mem.ReadU16(c.S7 + 0x0006);
                c.V0 = c.V0 + c.A0;
                c.V1 = ((int)c.V1 < 257) ? 1u : 0u;
                mem.WriteU32(c.S7 + 0x0000, c.V0);
                if (c.V1 == 0u)
                {
                    destroy = true;
                }
                else
                {
                    bool bounce;
                    // A bounce happens if the byte at +0x48 equals 2, or if the flags word at
                    // +0x34 has bit 0x100 set.
                    c.V1 = mem.ReadU8(c.S7 + 0x0048);
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        bounce = true;
                    }
                    else
                    {
                        c.V0 = mem.ReadU32(c.S7 + 0x0034);
                        c.V0 = c.V0 & 0x100u;
                        bounce = c.V0 != 0u;
                    }
                    c.V0 = 0xFFFD0000u;
                    if (bounce)
                    {
                        // On a bounce, Y velocity becomes -0x30000, the halfword at +0x3C is
                        // cleared and the state becomes 2. X velocity is halved and its sign
                        // flipped. Adding the sign bit before the arithmetic shift rounds toward
                        // zero: 3 → 1 → -1, and -3 → (-3+1)>>1 = -1 → 1.
                        mem.WriteU32(c.S7 + 0x000C, c.V0);
                        c.V0 = mem.ReadU32(c.S7 + 0x0008);
                        c.V1 = 2;
                        mem.WriteU16(c.S7 + 0x003C, (ushort)0);
                        mem.WriteU16(c.S7 + 0x002C, (ushort)c.V1);
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V0 = 0u - c.V0;
                        mem.WriteU32(c.S7 + 0x0008, c.V0);
                    }
                }
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                // This branch handles every value except 1. Since the state was read unsigned,
                // "less than 2" here can only mean 0; the else side handles 2 and above.
                if (c.V0 != 0u)
                {
                    c.V0 = 2;
                    if (c.V1 == 0u)
                    {
                        // init
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x478u;
                        // The halfword at +0xB0 is set to 2 before InitializeEntity_bo6 runs with
                        // A0 = 0x80180478.
                        mem.WriteU16(c.S7 + 0x00B0, (ushort)c.V0);
                        c.RA = 0x801C4F6C;
                        InitializeEntity_bo6(c, m);
                        c.A0 = 4u;
                        c.V0 = 0x80040000u;
                        // This calls the routine whose address is stored at 0x8003C7B8, with A0 =
                        // 4 and A1 = 5. The result is sign-extended from 16 bits and stored at
                        // +0x64 as the primitive index. A result of -1 destroys the entity at
                        // once, so nothing is drawn.
                        c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                        c.A1 = 5u;
                        c.RA = 0x801C4F84;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 0xFFFFFFFFu;
                        mem.WriteU32(c.S7 + 0x0064, c.V0);
                        if (c.V0 == c.V1)
                        {
                            destroy = true;
                        }
                        else
                        {
                            // Writing the flags word at +0x34 replaces all earlier bits. The value
                            // 0x18800000 leaves bit 0x100 clear, so a bounce from that bit needs a
                            // later change to this word.
                            c.V0 = 0x18800000u;
                            mem.WriteU32(c.S7 + 0x0034, c.V0);
                            c.V0 = 0x80070000u;
                            // Facing is (halfword at 0x800762EC + 1) & 1, the inverse of that
                            // value's low bit: 0 gives facing 1, and 1 gives facing 0.
                            c.V0 = mem.ReadU16(c.V0 + 0x62ECu);
                            c.A0 = 0xFFFE0000u;
                            c.V0 = c.V0 + 1;
                            c.V0 = c.V0 & 0x1u;
                            mem.WriteU16(c.S7 + 0x0014, (ushort)c.V0);
                            c.RA = 0x801C4FBC;
                            // BO6_RicSetSpeedX receives A0 = -0x20000. Y velocity is set to
                            // -0x60000 right after the call, so the entity starts moving up and
                            // out.
                            BO6_RicSetSpeedX(c, m);
                            c.V1 = mem.ReadU16(c.S7 + 0x0014);
                            c.V0 = 0xFFFA0000u;
                            mem.WriteU32(c.S7 + 0x000C, c.V0);
                            if (c.V1 == 0u)
                            {
                                c.V0 = 0xC00u;
                            }
                            else
                            {
                                c.V0 = 0x400u;
                            }
                            mem.WriteU16(c.S7 + 0x007C, (ushort)c.V0);
                            c.V1 = mem.ReadU32(c.S7 + 0x0064);
                            c.A0 = 0x80080000u;
                            c.A0 = c.A0 + 0x6FECu;
                            mem.WriteU32(c.SP + 0x0010, 0u);
                            // The shifts compute index × 52: ((i·2+i)·4+i)·4. For example, index 3
                            // gives 0x9C, so the list head is 0x80086FEC + 0x9C = 0x80087088.
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = mem.ReadU16(c.S7 + 0x0006);
                            c.S6 = c.V0 + c.A0;
                            // The Y pixel halfword is lowered by 12 before the first move.
                            c.V1 = c.V1 - 0xCu;
                            mem.WriteU16(c.S7 + 0x0006, (ushort)c.V1);
                            if (c.S6 != 0u)
                            {
                                c.T1 = 0x1Cu;
                                c.A0 = 0x18u;
                                c.V1 = 0x28u;
                                c.T0 = 0x80070000u;
                                c.T0 = c.T0 + 0x62FCu;
                                c.A3 = 0xFFFEu;
                                c.A2 = 0x13Du;
                                c.A1 = 0x108u;
                                // The loop follows the next pointer in the first word of each
                                // entry until it is zero. The stack counter numbers the entries,
                                // so entry 0 is the head.
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    // The byte pairs at +0xC, +0x18, +0x24 and +0x30 get (0,0),
                                    // (0x18,0), (0,0x28) and (0x18,0x28), which makes a 0x18 by
                                    // 0x28 rectangle.
                                    mem.WriteU16(c.S6 + 0x001A, (ushort)c.T1);
                                    mem.WriteU8(c.S6 + 0x000C, (byte)0);
                                    mem.WriteU8(c.S6 + 0x000D, (byte)0);
                                    mem.WriteU8(c.S6 + 0x0018, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x0019, (byte)0);
                                    mem.WriteU8(c.S6 + 0x0024, (byte)0);
                                    mem.WriteU8(c.S6 + 0x0025, (byte)c.V1);
                                    mem.WriteU8(c.S6 + 0x0030, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x0031, (byte)c.V1);
                                    // Each entry's halfword at +0x26 is the halfword at 0x800762FC
                                    // plus 0xFFFE, cut to 16 bits, so it equals that value minus
                                    // 2.
                                    c.V0 = mem.ReadU16(c.T0);
                                    c.V0 = c.V0 + c.A3;
                                    mem.WriteU16(c.S6 + 0x0026, (ushort)c.V0);
                                    c.T2 = mem.ReadU32(c.SP + 0x0010);
                                    c.V0 = c.S7 + c.T2;
                                    // The head gets 0x108 at +0x32. Every other entry i gets
                                    // 0x13D, and its slot bytes at +0x8B+i, +0x8F+i and +0x93+i
                                    // are cleared, so each copy starts inactive.
                                    if (c.T2 == 0u)
                                    {
                                        mem.WriteU16(c.S6 + 0x0032, (ushort)c.A1);
                                    }
                                    else
                                    {
                                        mem.WriteU16(c.S6 + 0x0032, (ushort)c.A2);
                                        mem.WriteU8(c.V0 + 0x008B, (byte)0);
                                        mem.WriteU8(c.V0 + 0x008F, (byte)0);
                                        mem.WriteU8(c.V0 + 0x0093, (byte)0);
                                    }
                                    c.T2 = mem.ReadU32(c.SP + 0x0010);
                                    c.S6 = mem.ReadU32(c.S6);
                                    c.T2 = c.T2 + 1;
                                    mem.WriteU32(c.SP + 0x0010, c.T2);
                                }
                                while (c.S6 != 0u);
                            }
                            c.V0 = 0xCu;
                            // Both bytes at +0x46 and +0x47 are set to 0xC.
                            mem.WriteU8(c.S7 + 0x0046, (byte)c.V0);
                            mem.WriteU8(c.S7 + 0x0047, (byte)c.V0);
                            c.V0 = 0x80040000u;
                            // The sound is started through the routine at 0x8003C7DC, with the
                            // same 0x60C that flight replays. Volume then starts at 0x7F and the
                            // state becomes 1. Setup then falls through to the drawing pass in the
                            // same frame.
                            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                            c.A0 = 0x60Cu;
                            c.RA = 0x801C50C4;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 0x7Fu;
                            mem.WriteU32(c.S7 + 0x0098, c.V0);
                            c.V0 = 1;
                            mem.WriteU16(c.S7 + 0x002C, (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        // after bounce: fall off screen
                        c.V0 = mem.ReadU16(c.S7 + 0x0014);
                        if (c.V0 == 0u)
                        {
                            // In state 2 the spin reverses and speeds up. Facing 0 now subtracts
                            // 0xC0 per frame, where flight added 0x80.
                            c.A1 = 0xFFFFFF40u;
                        }
                        else
                        {
                            c.A1 = 0xC0u;
                        }
                        c.V0 = mem.ReadU16(c.S7 + 0x007C);
                        c.V1 = mem.ReadU32(c.S7 + 0x000C);
                        c.V0 = c.A1 + c.V0;
                        // Gravity drops to 0x2400 per frame, with the same 0x80000 cap, movement
                        // and Y ≥ 257 test as flight. There is no bounce test here, so this state
                        // ends only by being destroyed.
                        c.V1 = c.V1 + 0x2400u;
                        mem.WriteU16(c.S7 + 0x007C, (ushort)c.V0);
                        c.V0 = 0x80000u;
                        mem.WriteU32(c.S7 + 0x000C, c.V1);
                        c.V1 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V1 != 0u)
                        {
                            mem.WriteU32(c.S7 + 0x000C, c.V0);
                        }
                        c.V0 = mem.ReadU32(c.S7 + 0x0004);
                        c.V1 = mem.ReadU32(c.S7 + 0x000C);
                        c.A0 = mem.ReadU32(c.S7 + 0x0008);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S7 + 0x0004, c.V0);
                        c.V0 = mem.ReadU32(c.S7);
                        c.V1 = (uint)(short)mem.ReadU16(c.S7 + 0x0006);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = ((int)c.V1 < 257) ? 1u : 0u;
                        mem.WriteU32(c.S7 + 0x0000, c.V0);
                        if (c.V1 == 0u)
                        {
                            destroy = true;
                        }
                    }
                }
            }

            if (destroy)
            {
                // DestroyEntity_bo6 receives the entity in A0, and the drawing pass is skipped for
                // this frame.
                c.A0 = c.S7;
                c.RA = 0x801C5248;
                DestroyEntity_bo6(c, m);
            }
            else
            {
                // trail timer
                c.V0 = (uint)(short)mem.ReadU16(c.S7 + 0x0052);
                // While the timer at +0x52 is nonzero it counts down. At zero it arms slot s (the
                // halfword at +0x50): counter +0x8C+s = 0, active +0x90+s = 1, copy request
                // +0x94+s = 1. These are the bytes +0x8B+i, +0x8F+i and +0x93+i of list entry i =
                // s+1.
                c.V1 = c.V0;
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 - 1;
                    mem.WriteU16(c.S7 + 0x0052, (ushort)c.V0);
                }
                else
                {
                    c.T2 = mem.ReadU16(c.S7 + 0x0050);
                    c.V0 = 1;
                    c.V1 = c.S7 + c.T2;
                    c.T2 = c.T2 + 1;
                    c.T2 = c.T2 & 0x3u;
                    mem.WriteU32(c.SP + 0x0018, c.T2);
                    mem.WriteU8(c.V1 + 0x008C, (byte)0);
                    mem.WriteU8(c.V1 + 0x0090, (byte)c.V0);
                    mem.WriteU8(c.V1 + 0x0094, (byte)c.V0);
                    c.T2 = mem.ReadU16(c.SP + 0x0018);
                    c.V0 = 2;
                    // Resetting the timer to 2 arms a slot every third frame. The slot number
                    // wraps through 0–3 because of the earlier & 3, so entries 1 to 4 are armed in
                    // turn, each 12 frames apart.
                    mem.WriteU16(c.S7 + 0x0052, (ushort)c.V0);
                    mem.WriteU16(c.S7 + 0x0050, (ushort)c.T2);
                }
                c.V1 = mem.ReadU32(c.S7 + 0x0064);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 + 0x6FECu;
                mem.WriteU32(c.SP + 0x0010, 0u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                // The list is walked again from the same head, index × 52 past 0x80086FEC. FP
                // keeps the head so the copies can read its corners.
                c.S6 = c.V0 + c.A0;
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32(c.V1 - 0x373Cu);
                c.FP = c.S6;
                c.V1 = c.V1 >> 1;
                c.V1 = c.V1 & 0x1u;
                // Every entry's halfword at +0xE gets 0x1AB plus bit 1 of the word at 0x8003C8C4.
                // For example, a word of 6 gives (6>>1)&1 = 1, so the value is 0x1AC.
                c.V1 = c.V1 + 0x1ABu;
                mem.WriteU32(c.SP + 0x0018, c.V1);
                if (c.S6 != 0u)
                {
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.T2 = mem.ReadU16(c.SP + 0x0018);
                        mem.WriteU16(c.S6 + 0x000E, (ushort)c.T2);
                        c.T2 = mem.ReadU32(c.SP + 0x0010);
                        c.A0 = c.S7 + c.T2;
                        if (c.T2 == 0u)
                        {
                            // axe quad, rotated around the entity
                            c.V0 = mem.ReadU16(c.S7 + 0x0014);
                            // Facing sets which base angle goes to each corner. Facing 0 gives
                            // S0..S3 = 0x2A0, 0x560, 0xD60, 0xAA0; otherwise 0x560, 0x2A0, 0xAA0,
                            // 0xD60. 0x2A0+0xD60 and 0x560+0xAA0 both equal 0x1000, so the two
                            // layouts mirror each other.
                            if (c.V0 == 0u)
                            {
                                c.S1 = 0x560u;
                                c.S0 = 0x2A0u;
                                c.S3 = 0xAA0u;
                                c.S2 = 0xD60u;
                            }
                            else
                            {
                                c.S0 = 0x560u;
                                c.S1 = 0x2A0u;
                                c.S2 = 0xAA0u;
                                c.S3 = 0xD60u;
                            }
                            // The spin angle at +0x7C is added to all four base angles. The centre
                            // is X from the halfword at +0x2 (S4) and Y from +0x6 (S5).
                            c.A1 = mem.ReadU16(c.S7 + 0x007C);
                            c.S4 = mem.ReadU16(c.S7 + 0x0002);
                            c.S5 = mem.ReadU16(c.S7 + 0x0006);
                            c.S0 = c.S0 + c.A1;
                            c.S0 = c.S0 << 16;
                            // Each angle is cut to signed 16 bits before it is passed in A0. The
                            // next call's argument is prepared between a call and the use of its
                            // product.
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.S1 = c.S1 + c.A1;
                            c.S2 = c.S2 + c.A1;
                            c.S3 = c.S3 + c.A1;
                            c.RA = 0x801C5360;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T2 = 21u;
                            // The offset is (r << 4) × 21 >> 16, which is r × 21 / 4096. A result
                            // of 4096 gives 21 and 2048 gives 10. X adds the cosine term and Y
                            // subtracts the sine term.
                            product = (long)(int)c.V0 * (long)(int)c.T2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.A0 = c.S0;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S4 + c.V0;
                            // Corner order is S0 → +0x8/+0xA, S1 → +0x14/+0x16, S2 → +0x20/+0x22,
                            // S3 → +0x2C/+0x2E. The copies later read exactly these eight
                            // halfwords.
                            mem.WriteU16(c.S6 + 0x0008, (ushort)c.V0);
                            c.RA = 0x801C5384;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T2 = 21u;
                            product = (long)(int)c.V0 * (long)(int)c.T2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.S1 = c.S1 << 16;
                            c.S1 = (uint)((int)c.S1 >> 16);
                            c.A0 = c.S1;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S5 - c.V0;
                            mem.WriteU16(c.S6 + 0x000A, (ushort)c.V0);
                            c.RA = 0x801C53B0;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T2 = 21u;
                            product = (long)(int)c.V0 * (long)(int)c.T2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.A0 = c.S1;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S4 + c.V0;
                            mem.WriteU16(c.S6 + 0x0014, (ushort)c.V0);
                            c.RA = 0x801C53D4;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T2 = 21u;
                            product = (long)(int)c.V0 * (long)(int)c.T2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.S2 = c.S2 << 16;
                            c.S2 = (uint)((int)c.S2 >> 16);
                            c.A0 = c.S2;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S5 - c.V0;
                            mem.WriteU16(c.S6 + 0x0016, (ushort)c.V0);
                            c.RA = 0x801C5400;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T2 = 21u;
                            product = (long)(int)c.V0 * (long)(int)c.T2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.A0 = c.S2;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S4 + c.V0;
                            mem.WriteU16(c.S6 + 0x0020, (ushort)c.V0);
                            c.RA = 0x801C5424;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T2 = 21u;
                            product = (long)(int)c.V0 * (long)(int)c.T2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.S3 = c.S3 << 16;
                            c.S3 = (uint)((int)c.S3 >> 16);
                            c.A0 = c.S3;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S5 - c.V0;
                            mem.WriteU16(c.S6 + 0x0022, (ushort)c.V0);
                            c.RA = 0x801C5450;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T2 = 21u;
                            product = (long)(int)c.V0 * (long)(int)c.T2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.A0 = c.S3;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.S4 = c.S4 + c.V0;
                            mem.WriteU16(c.S6 + 0x002C, (ushort)c.S4);
                            c.RA = 0x801C5474;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T2 = 21u;
                            product = (long)(int)c.V0 * (long)(int)c.T2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = mem.ReadU16(c.S6 + 0x0032);
                            // The head clears bit value 8 at +0x32 every frame. The copies set
                            // this bit when they expire and clear it while fading.
                            c.V0 = c.V0 & 0xFFF7u;
                            mem.WriteU16(c.S6 + 0x0032, (ushort)c.V0);
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.S5 = c.S5 - c.V0;
                            mem.WriteU16(c.S6 + 0x002E, (ushort)c.S5);
                        }
                        else
                        {
                            // trail copies
                            c.V0 = mem.ReadU8(c.A0 + 0x008F);
                            // A copy is only updated while its active byte at +0x8F+i is set.
                            // Inactive entries keep whatever they held.
                            if (c.V0 != 0u)
                            {
                                c.V0 = mem.ReadU8(c.A0 + 0x0093);
                                // A pending copy request takes a snapshot of the head's current
                                // eight corner halfwords, then clears itself. The copy stays
                                // frozen there while the head keeps spinning.
                                if (c.V0 != 0u)
                                {
                                    mem.WriteU8(c.A0 + 0x0093, (byte)0);
                                    c.V0 = mem.ReadU16(c.FP + 0x0008);
                                    mem.WriteU16(c.S6 + 0x0008, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x000A);
                                    mem.WriteU16(c.S6 + 0x000A, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x0014);
                                    mem.WriteU16(c.S6 + 0x0014, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x0016);
                                    mem.WriteU16(c.S6 + 0x0016, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x0020);
                                    mem.WriteU16(c.S6 + 0x0020, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x0022);
                                    mem.WriteU16(c.S6 + 0x0022, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x002C);
                                    mem.WriteU16(c.S6 + 0x002C, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x002E);
                                    mem.WriteU16(c.S6 + 0x002E, (ushort)c.V0);
                                }
                                c.V0 = mem.ReadU8(c.A0 + 0x008B);
                                // The counter is post-incremented and its old value v selects the
                                // action. Once v reaches 10, the entry is marked inactive and bit
                                // value 8 is set at +0x32. Armed at frame F, a copy shows entries
                                // 0–9 of the table, stops at F+10 and is re-armed at F+12.
                                c.V1 = c.V0 + 1;
                                mem.WriteU8(c.A0 + 0x008B, (byte)c.V1);
                                c.V1 = c.V0 & 0xFFu;
                                c.V0 = ((int)c.V1 < 10) ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.V1 << 2;
                                    mem.WriteU8(c.A0 + 0x008F, (byte)0);
                                    c.V0 = mem.ReadU16(c.S6 + 0x0032);
                                    c.V0 = c.V0 | 8u;
                                    mem.WriteU16(c.S6 + 0x0032, (ushort)c.V0);
                                }
                                else
                                {
                                    // fade colour table
                                    c.V0 = c.V1 << 2;
                                    // The table at 0x8018299C has a 4-byte stride. Bytes 0, 1 and
                                    // 2 of entry v are written into all four colour triples. For
                                    // example, v = 3 reads 0x801829A8, 0x801829A9 and 0x801829AA.
                                    c.T2 = 0x80180000u;
                                    c.T2 = c.T2 + 0x299Cu;
                                    c.V1 = c.V0 + c.T2;
                                    c.A0 = c.T2 + c.V0;
                                    c.T2 = 0x80180000u;
                                    c.T2 = c.T2 + 0x299Eu;
                                    c.V0 = c.V0 + c.T2;
                                    c.V1 = mem.ReadU8(c.V1);
                                    c.A0 = mem.ReadU8(c.A0 + 0x0001);
                                    c.A1 = mem.ReadU16(c.S6 + 0x0032);
                                    c.V0 = mem.ReadU8(c.V0);
                                    c.A1 = c.A1 & 0xFFF7u;
                                    mem.WriteU8(c.S6 + 0x0004, (byte)c.V1);
                                    mem.WriteU8(c.S6 + 0x0005, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x0006, (byte)c.V0);
                                    mem.WriteU8(c.S6 + 0x0010, (byte)c.V1);
                                    mem.WriteU8(c.S6 + 0x0011, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x0012, (byte)c.V0);
                                    mem.WriteU8(c.S6 + 0x001C, (byte)c.V1);
                                    mem.WriteU8(c.S6 + 0x001D, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x001E, (byte)c.V0);
                                    mem.WriteU8(c.S6 + 0x0028, (byte)c.V1);
                                    mem.WriteU8(c.S6 + 0x0029, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x002A, (byte)c.V0);
                                    mem.WriteU16(c.S6 + 0x0032, (ushort)c.A1);
                                }
                            }
                        }
                        c.T2 = mem.ReadU32(c.SP + 0x0010);
                        c.S6 = mem.ReadU32(c.S6);
                        c.T2 = c.T2 + 1;
                        mem.WriteU32(c.SP + 0x0010, c.T2);
                    }
                    while (c.S6 != 0u);
                }
            }

            // The saved registers are restored in reverse of the prologue, and SP is raised by
            // 0x50 again on every path, including after a destroy.
            c.RA = mem.ReadU32(c.SP + 0x004C);
            c.FP = mem.ReadU32(c.SP + 0x0048);
            c.S7 = mem.ReadU32(c.SP + 0x0044);
            c.S6 = mem.ReadU32(c.SP + 0x0040);
            c.S5 = mem.ReadU32(c.SP + 0x003C);
            c.S4 = mem.ReadU32(c.SP + 0x0038);
            c.S3 = mem.ReadU32(c.SP + 0x0034);
            c.S2 = mem.ReadU32(c.SP + 0x0030);
            c.S1 = mem.ReadU32(c.SP + 0x002C);
            c.S0 = mem.ReadU32(c.SP + 0x0028);
            c.SP += 0x50;
            return;
        }
    }
}
