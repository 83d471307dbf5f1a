#pragma warning disable CS0219, CS8981
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    public static partial class SoTN_no0
    {
#if false // Left out of the build (see README): needs EntityGreyPuffSpawner_no0, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateFoot(CpuContext c, IMemory m)
        {
            var b = (PSMemory) m;
            c.SP -= 48u;
            b.WriteU32(c.SP + 32, c.S0);
            c.S0 = c.A0;
            b.WriteU32(c.SP + 40, c.RA);
            b.WriteU32(c.SP + 36, c.S1);
            c.V1 = b.ReadU16(c.S0 + 44);
            // Steps 6 and above skip the table and only unwind the frame.
            c.V0 = (uint) (c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The word at 2149318656 + 5356 + step × 4 is a code address. Each known address
                // selects a label below. Any other address goes to the dispatcher, and this
                // routine returns straight after.
                c.At = 2149318656u;
                c.At += c.V0;
                c.V0 = b.ReadU32(c.At + 5356);
                switch (c.V0)
                {
                    case 2149381808u: goto L0;
                    case 2149381888u: goto L1;
                    case 2149381964u: goto L2;
                    case 2149382052u: goto L3;
                    case 2149382140u: goto L6;
                    case 2149382376u: goto L9;
                    case 2149383284u: goto L11;
                    case 2149383300u: goto L12;
                    case 2149383948u: goto L14;
                    case 2149384092u: goto L15;
                    case 2149384412u: goto L18;
                    case 2149384660u: goto L19;
                    case 2149385144u: goto L22;
                    case 2149385360u: goto L25;
                    case 2149385420u: goto L26;
                    case 2149385500u: goto L27;
                    case 2149385752u: goto L29;
                    case 2149385908u: goto L30;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
L0:
                c.S1 = 2147942400u;
                c.S1 = b.ReadU32(c.S1 - 15432);
                c.A0 = 2149056512u;
                c.A0 += 2864u;
                c.At = 2147942400u;
                b.WriteU32(c.At - 15432, c.S0);
                c.RA = 2149381840u;
                InitializeEntity_no0(c, m);
                c.V1 = 2147942400u;
                c.V1 = b.ReadU32(c.V1 - 15432);
                c.A0 = b.ReadU8(c.V1 + 158);
                c.V0 = 4u;
                b.WriteU16(c.V1 + 18, (ushort)c.V0);
                c.At = 2149056512u;
                c.At += c.A0;
                // A byte chosen by +158 from the table at 2149056512 + 7555 seeds the counter at
                // +86. Each launch decrements it and each landing adds one back.
                c.V0 = b.ReadU8(c.At + 7555);
                c.At = 2147942400u;
                b.WriteU32(c.At - 15432, c.S1);
                b.WriteU16(c.V1 + 86, (ushort)c.V0);
// Step 0 falls through, so the same call also runs the ground check.
L1:
                c.S1 = 2147942400u;
                c.S1 = b.ReadU32(c.S1 - 15432);
                c.A0 = 2149056512u;
                c.A0 += 7508u;
                c.At = 2147942400u;
                b.WriteU32(c.At - 15432, c.S0);
                c.RA = 2149381920u;
                UnkCollisionFunc3_no0(c, m);
                c.V0 &= 1u;
                if (c.V0 == 0) goto L8;
                c.V1 = 2147942400u;
                c.V1 = b.ReadU32(c.V1 - 15432);
                c.V0 = b.ReadU16(c.V1 + 44);
                c.V0 += 1u;
                b.WriteU16(c.V1 + 44, (ushort)c.V0);
                goto L8;
L2:
                c.V0 = 2147942400u;
                c.V0 = b.ReadU32(c.V0 - 15432);
                c.V0 = b.ReadU16(c.V0 + 44);
                // This reads the step of the entity in the global slot, which holds the caller
                // again by now, not this foot. The foot launches only once that step is 4 or more.
                c.V0 = (uint) (c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0) goto L10;
                c.V0 = b.ReadU16(c.S0 + 20);
                if (c.V0 != 0)
                {
                    // Velocities are 16.16 fixed point: +1.0 when +20 is set, -1.0 when it is
                    // clear.
                    c.V0 = 65536u;
                }
                else
                {
                    c.V0 = 65536u;
                    c.V0 = 4294901760u;
                }

                b.WriteU32(c.S0 + 8, c.V0);
                // 0xFFFD555C, about -2.667, is the starting vertical speed. The -1821 stored at
                // +152 is added to it on every airborne frame.
                c.V0 = 4294770688u;
                c.V0 |= 21852u;
                b.WriteU32(c.S0 + 12, c.V0);
                c.V0 = 4294965475u;
                b.WriteU32(c.S0 + 152, c.V0);
                c.V0 = b.ReadU16(c.S0 + 86);
                c.V1 = 4u;
                goto L5;
L3:
                c.V0 = b.ReadU16(c.S0 + 20);
                if (c.V0 == 0)
                {
                    c.V0 = 4294770688u;
                }
                else
                {
                    // This launch is mirrored. +8 is 0xFFFDD556 (about -2.167) when +20 is set and
                    // 0x22AAA (about +2.167) when it is clear.
                    c.V0 = 4294770688u;
                    c.V0 |= 54614u;
                    goto L4;
                }

                c.V0 = 131072u;
                c.V0 |= 10922u;
L4:
                b.WriteU32(c.S0 + 8, c.V0);
                // Vertical speed starts at 0xFFF80002 (about -8.0). +152 then adds 0x26AAA (about
                // +2.417) each frame.
                c.V0 = 4294443008u;
                c.V0 |= 2u;
                c.V1 = 131072u;
                b.WriteU32(c.S0 + 12, c.V0);
                c.V0 = b.ReadU16(c.S0 + 86);
                c.V1 |= 27306u;
                b.WriteU32(c.S0 + 152, c.V1);
                c.V1 = 4u;
// Both launches share this tail. It clears the frame counter at +159, enters step 4 and spends one
// count from +86.
L5:
                b.WriteU8(c.S0 + 159, (byte)0);
                b.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V0 -= 1u;
                b.WriteU16(c.S0 + 86, (ushort)c.V0);
                goto L10;
L6:
                c.V0 = b.ReadU8(c.S0 + 159);
                // +152 is added to the vertical speed before the ground check, so a landing is
                // judged on this frame's speed.
                c.V1 = b.ReadU32(c.S0 + 152);
                c.V0 += 1u;
                b.WriteU8(c.S0 + 159, (byte)c.V0);
                c.V0 = b.ReadU32(c.S0 + 12);
                c.S1 = 2147942400u;
                c.S1 = b.ReadU32(c.S1 - 15432);
                c.A0 = 2149056512u;
                c.A0 += 7508u;
                c.At = 2147942400u;
                b.WriteU32(c.At - 15432, c.S0);
                c.V0 += c.V1;
                b.WriteU32(c.S0 + 12, c.V0);
                c.RA = 2149382196u;
                UnkCollisionFunc3_no0(c, m);
                c.V0 &= 1u;
                if (c.V0 != 0)
                {
                    // On landing both velocities are zeroed and +86 gets back the count spent at
                    // launch.
                    c.A0 = 1913u;
                    c.RA = 2149382216u;
                    Dispatcher.Call(c, m, 2149369432u);
                    c.V0 = b.ReadU16(c.S0 + 86);
                    c.V1 = b.ReadU8(c.S0 + 158);
                    b.WriteU32(c.S0 + 8, 0u);
                    b.WriteU32(c.S0 + 12, 0u);
                    c.V0 += 1u;
                    // Puffs spawn only while +158 is below 3. The side is picked by comparing the
                    // low bit of the +124 entity's step with this foot's +20. Equal values give A3
                    // = -6 and a last argument of 4; unequal values give A3 = 6 and -4.
                    c.V1 = (uint) (c.V1 < 3 ? 1 : 0);
                    if (c.V1 == 0)
                    {
                        b.WriteU16(c.S0 + 86, (ushort)c.V0);
                    }
                    else
                    {
                        b.WriteU16(c.S0 + 86, (ushort)c.V0);
                        c.V0 = b.ReadU32(c.S0 + 124);
                        c.V1 = 2147942400u;
                        c.V1 = b.ReadU32(c.V1 - 15432);
                        c.V0 = b.ReadU16(c.V0 + 44);
                        c.V1 = b.ReadU16(c.V1 + 20);
                        c.V0 &= 1u;
                        if (c.V1 == c.V0)
                        {
                            c.A0 = c.S0;
                        }
                        else
                        {
                            c.A0 = c.S0;
                            c.A1 = 6u;
                            c.A2 = 3u;
                            c.A3 = 6u;
                            c.V0 = 16u;
                            // The words at SP+16, +20 and +24 carry the fifth to seventh
                            // arguments, so they must be stored before the call.
                            b.WriteU32(c.SP + 16, c.V0);
                            c.V0 = 4294967292u;
                            goto L7;
                        }

                        c.A1 = 6u;
                        c.A2 = 3u;
                        c.A3 = 4294967290u;
                        c.V0 = 16u;
                        b.WriteU32(c.SP + 16, c.V0);
                        c.V0 = 4u;
L7:
                        b.WriteU32(c.SP + 20, 0u);
                        b.WriteU32(c.SP + 24, c.V0);
                        c.RA = 2149382344u;
                        EntityGreyPuffSpawner_no0(c, m);
                    }

                    c.V0 = b.ReadU16(c.S0 + 44);
                    c.V0 += 1u;
                    b.WriteU16(c.S0 + 44, (ushort)c.V0);
                }

L8:
                c.At = 2147942400u;
                b.WriteU32(c.At - 15432, c.S1);
                goto L10;
L9:
                c.V0 = b.ReadU8(c.S0 + 159);
                c.V0 += 1u;
                b.WriteU8(c.S0 + 159, (byte)c.V0);
            }
L10:
            c.RA = b.ReadU32(c.SP + 40);
            c.S1 = b.ReadU32(c.SP + 36);
            c.S0 = b.ReadU32(c.SP + 32);
            c.SP += 48u;
            return;
L11:
            c.A0 = 2149056512u;
            c.A0 += 2852u;
            c.RA = 2149383300u;
            InitializeEntity_no0(c, m);
L12:
            b.WriteU16(c.S2 + 46, (ushort)0);
            b.WriteU8(c.S2 + 156, (byte)0);
            b.WriteU8(c.S2 + 158, (byte)0);
            c.RA = 2149383316u;
            GetSideToPlayer_no0(c, m);
            c.S0 = c.S2;
            c.S3 = 0u;
            c.S1 = c.S2 + 96;
            c.V0 &= 1u;
            b.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.V0 = c.S2 + 188;
            // Slots follow the body at a stride of 188 bytes. The +96 field in each holds the next
            // slot's address, forming a chain.
            b.WriteU32(c.S2 + 96, c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 += 188;
                c.S0 += 188;
                c.A0 = c.S0;
                c.RA = 2149383360u;
                DestroyEntity_no0(c, m);
                c.A0 = 34u;
                c.A1 = c.S0;
                c.RA = 2149383372u;
                CreateEntityFromCurrentEntity_no0(c, m);
                // Slots 1 to 4 are rebuilt as type 34. +36 is the body's value + 8 for the first
                // two and - 8 for the last two. Each slot also gets the body at +124, its 1-based
                // index at +158 and the inverted body +20.
                c.V0 = (uint) ((int) c.S3 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = b.ReadU16(c.S2 + 36);
                    c.V0 += 8u;
                }
                else
                {
                    c.V0 = b.ReadU16(c.S2 + 36);
                    c.V0 -= 8u;
                }

                b.WriteU16(c.S1 - 60, (ushort)c.V0);
                c.V0 = c.S3 + 1u;
                c.S3 = c.V0;
                b.WriteU8(c.S1 + 61, (byte)0);
                c.V1 = b.ReadU16(c.S2 + 20);
                c.V0 = c.S0 + 188;
                b.WriteU32(c.S1, c.V0);
                c.V0 = (uint) ((int) c.S3 < 4 ? 1 : 0);
                b.WriteU32(c.S1 + 28, c.S2);
                b.WriteU8(c.S1 + 62, (byte)c.S3);
                c.V1 ^= 1u;
                if (c.V0 == 0) break;
                // This store runs before the loop test and once more after the break, so all four
                // slots receive it.
                b.WriteU16(c.S1 - 76, (ushort)c.V1);
            }

            b.WriteU16(c.S1 - 76, (ushort)c.V1);
            c.S3 = 0u;
            c.S1 = c.S0 + 96;
            c.V0 = c.S0 - 188;
            // The body keeps pointers to its four feet: +128 first, +132 second, +136 third, +140
            // fourth.
            b.WriteU32(c.S2 + 136, c.V0);
            c.V0 = c.S0 - 376;
            b.WriteU32(c.S2 + 132, c.V0);
            c.V0 = c.S0 - 564;
            b.WriteU32(c.S2 + 140, c.S0);
            b.WriteU32(c.S2 + 128, c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 += 188;
                c.S0 += 188;
                c.A0 = 35u;
                c.A1 = c.S0;
                c.RA = 2149383516u;
                CreateEntityFromCurrentEntity_no0(c, m);
                // Slots 5 to 8 are type 35, with +36 offset by 4. Each is cross-linked through
                // +144 with the slot four before it, in both directions.
                c.V0 = (uint) ((int) c.S3 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = b.ReadU16(c.S2 + 36);
                    c.V0 += 4u;
                }
                else
                {
                    c.V0 = b.ReadU16(c.S2 + 36);
                    c.V0 -= 4u;
                }

                b.WriteU16(c.S1 - 60, (ushort)c.V0);
                c.V1 = b.ReadU16(c.S2 + 20);
                c.V0 = c.S0 - 752;
                b.WriteU32(c.S1 + 48, c.V0);
                c.V0 = c.S3 + 1u;
                b.WriteU8(c.S1 + 62, (byte)c.V0);
                c.V0 = c.S3 & 1u;
                b.WriteU32(c.S1 + 28, c.S2);
                b.WriteU32(c.S1 + 28, c.S2);
                c.V1 ^= 1u;
                if (c.V0 == 0)
                {
                    b.WriteU16(c.S1 - 76, (ushort)c.V1);
                }
                else
                {
                    b.WriteU16(c.S1 - 76, (ushort)c.V1);
                    // Odd-indexed members get the inverted body +20 at +159. Even-indexed members
                    // get it unchanged.
                    c.V0 = b.ReadU8(c.S2 + 20);
                    c.V0 ^= 1u;
                    goto L13;
                }

                c.V0 = b.ReadU8(c.S2 + 20);
L13:
                b.WriteU8(c.S1 + 63, (byte)c.V0);
                c.S3 += 1u;
                c.V1 = c.S0 + 188;
                c.V0 = (uint) ((int) c.S3 < 4 ? 1 : 0);
                b.WriteU32(c.S1 - 704, c.S0);
                if (c.V0 == 0) break;
                b.WriteU32(c.S1, c.V1);
            }

            b.WriteU32(c.S1, c.V1);
            c.S0 = c.V1;
            // Slot 9 is type 36. The body holds it at +160, and later steps read it from there.
            c.A0 = 36u;
            c.A1 = c.S0;
            c.RA = 2149383664u;
            CreateEntityFromCurrentEntity_no0(c, m);
            c.V0 = b.ReadU16(c.S2 + 36);
            b.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = b.ReadU16(c.S2 + 20);
            c.S3 = 0u;
            b.WriteU32(c.S0 + 124, c.S2);
            c.V0 ^= 1u;
            b.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = c.S0 + 188;
            b.WriteU32(c.S2 + 160, c.S0);
            b.WriteU32(c.S0 + 96, c.V0);
            // 1692 is 9 × 188, so the type 38 entity goes in slot 18. It and the body point at
            // each other through +124.
            c.S0 += 1692;
            c.A0 = c.S0;
            c.RA = 2149383720u;
            DestroyEntity_no0(c, m);
            c.A0 = 38u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149383736u;
            CreateEntityFromEntity_no0(c, m);
            b.WriteU32(c.S0 + 124, c.S2);
            b.WriteU32(c.S2 + 124, c.S0);
            c.S0 = c.S2;
            // Each foot's x offset is the sum of two 16.16 terms. The first is +18 or -18, chosen
            // by the parity of the index plus +20. The second is +9 or -9, chosen by whether +20
            // equals index/2. With +20 = 0, indices 0 to 3 land at +9, -27, +27 and -9 whole units
            // from the body.
            c.T1 = 4293787648u;
            c.T0 = 1179648u;
            c.A3 = 393216u;
            c.A2 = 196608u;
            c.A1 = 4294574080u;
            c.A0 = 4294770688u;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = b.ReadU32(c.S2);
                c.S0 += 188;
                b.WriteU32(c.S0, c.V1);
                c.V0 = b.ReadU16(c.S2 + 20);
                c.V0 = c.S3 + c.V0;
                c.V0 &= 1u;
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 + c.T1;
                }
                else
                {
                    c.V0 = c.V1 + c.T1;
                    c.V0 = c.V1 + c.T0;
                }

                b.WriteU32(c.S0, c.V0);
                c.V1 = b.ReadU16(c.S2 + 20);
                c.V0 = (uint) ((int) c.S3 >> 1);
                if (c.V1 != c.V0)
                {
                    c.V0 = b.ReadU32(c.S0);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = c.V0 + c.A2;
                }
                else
                {
                    c.V0 = b.ReadU32(c.S0);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.A0;
                }

                b.WriteU32(c.S0, c.V0);
                c.S3 += 1u;
                c.V0 = (uint) ((int) c.S3 < 4 ? 1 : 0);
            } while (c.V0 != 0);

            c.S0 = c.S2;
            c.S3 = 0u;
            c.S1 = 917504u;
            c.S0 += 188;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                // Each foot's +4 is set to the body's +4 plus 14.0 (917504), and the foot gets one
                // update straight away.
                c.V0 = b.ReadU32(c.S2 + 4);
                c.S3 += 1u;
                c.V0 += c.S1;
                b.WriteU32(c.S0 + 4, c.V0);
                c.RA = 2149383928u;
                UpdateFoot(c, m);
                c.V0 = (uint) ((int) c.S3 < 4 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S0 += 188;
            }

            c.S0 += 188;
            goto L28;
L14:
            c.V0 = b.ReadU32(c.S2 + 196);
            c.V1 = b.ReadU32(c.S2 + 200);
            b.WriteU32(c.S2 + 8, c.V0);
            b.WriteU32(c.S2 + 12, c.V1);
            c.RA = 2149383968u;
            MoveEntity_no0(c, m);
            // Offsets 232, 420, 608 and 796 are the step fields of the four feet. The body
            // advances only when every one of them is 2 or more.
            c.V1 = b.ReadU16(c.S2 + 232);
            c.V0 = b.ReadU16(c.S2 + 420);
            c.A0 = b.ReadU16(c.S2 + 608);
            c.V1 = (uint) (c.V1 < 2 ? 1 : 0);
            c.V1 ^= 1u;
            c.V0 = (uint) (c.V0 < 2 ? 1 : 0);
            c.V0 ^= 1u;
            c.V1 &= c.V0;
            c.A0 = (uint) (c.A0 < 2 ? 1 : 0);
            c.A0 ^= 1u;
            c.V0 = b.ReadU16(c.S2 + 796);
            c.V1 &= c.A0;
            c.V0 = (uint) (c.V0 < 2 ? 1 : 0);
            c.V0 ^= 1u;
            c.V1 &= c.V0;
            if (c.V1 == 0)
            {
                c.S0 = c.S2;
            }
            else
            {
                c.S0 = c.S2;
                c.V0 = b.ReadU16(c.S2 + 44);
                b.WriteU32(c.S2 + 12, 0u);
                c.V0 += 1u;
                b.WriteU16(c.S2 + 44, (ushort)c.V0);
            }

            c.S3 = 0u;
            c.S0 += 188;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149384068u;
                UpdateFoot(c, m);
                c.S3 += 1u;
                c.V0 = (uint) ((int) c.S3 < 4 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S0 += 188;
            }

            c.S0 += 188;
            goto L30;
L15:
            c.V0 = b.ReadU8(c.S2 + 159);
            c.V1 = 1u;
            c.V0 += 1u;
            b.WriteU8(c.S2 + 159, (byte)c.V0);
            c.V0 &= 255u;
            if (c.V0 != c.V1)
            {
                c.V1 = 32464u;
            }
            else
            {
                c.V1 = 32464u;
                c.V0 = b.ReadU8(c.S2 + 157);
                b.WriteU32(c.S2 + 12, c.V1);
                c.V0 += 1u;
                b.WriteU8(c.S2 + 157, (byte)c.V0);
                goto L16;
            }

            c.V0 = b.ReadU32(c.S2 + 12);
            c.V0 -= 2048u;
            b.WriteU32(c.S2 + 12, c.V0);
L16:
            c.V1 = b.ReadU8(c.S2 + 159);
            c.V0 = 32u;
            // After 32 frames the counter resets. While +157 is below 2, nothing else changes.
            if (c.V1 == c.V0)
            {
                c.V0 = b.ReadU8(c.S2 + 157);
                c.V0 = (uint) (c.V0 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    b.WriteU8(c.S2 + 159, (byte)0);
                    goto L30;
                }

                b.WriteU8(c.S2 + 159, (byte)0);
                c.V0 = b.ReadU16(c.S2 + 46);
                c.V0 ^= 1u;
                b.WriteU16(c.S2 + 46, (ushort)c.V0);
                c.V0 = b.ReadU16(c.S2 + 46);
                c.V1 = 4u;
                b.WriteU32(c.S2 + 12, 0u);
                b.WriteU16(c.S2 + 44, (ushort)c.V1);
                // These shifts compute 376 × +46, so +164 becomes body + 752 - 376 × +46. That is
                // the fourth foot when +46 is 0 and the second when it is 1.
                c.V1 = c.V0 << 1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 4;
                c.V0 -= c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - 752;
                c.V1 = b.ReadU8(c.S2 + 156);
                c.V0 = c.S2 - c.V0;
                if (c.V1 != 0)
                {
                    b.WriteU32(c.S2 + 164, c.V0);
                }
                else
                {
                    b.WriteU32(c.S2 + 164, c.V0);
                    c.A1 = b.ReadU16(c.S2 + 20);
                    c.A0 = 2149056512u;
                    c.A0 += 7472u;
                    c.A1 ^= 1u;
                    c.RA = 2149384288u;
                    CheckColliderOffsets_no0(c, m);
                    // A result byte of exactly 1 keeps step 4 with the toggled +46. Any other
                    // result, or a nonzero +156, moves the body to step 6 and toggles +46 back.
                    c.V0 &= 255u;
                    c.V1 = 1u;
                    if (c.V0 == c.V1) goto L17;
                }

                c.V0 = b.ReadU16(c.S2 + 46);
                c.V1 = 6u;
                b.WriteU16(c.S2 + 44, (ushort)c.V1);
                c.V0 ^= 1u;
                b.WriteU16(c.S2 + 46, (ushort)c.V0);
            }

L17:
            c.A0 = 2149056512u;
            c.A0 += 7560u;
            // +68 is ORed into the flags at +156 every frame, so set bits accumulate.
            c.V0 = b.ReadU8(c.S2 + 156);
            c.V1 = b.ReadU8(c.S2 + 68);
            c.A1 = c.S2;
            c.V0 |= c.V1;
            b.WriteU8(c.S2 + 156, (byte)c.V0);
            c.RA = 2149384356u;
            Dispatcher.Call(c, m, 2149349680u);
            c.RA = 2149384364u;
            MoveEntity_no0(c, m);
            c.A0 = 2149056512u;
            c.A0 += 7496u;
            c.A1 = 1u;
            c.RA = 2149384380u;
            CheckColliderOffsets_no0(c, m);
            // When bit 0 is set, +6, the integer half of the 16.16 word at +4, drops by one.
            c.V0 &= 1u;
            if (c.V0 == 0)
            {
                goto L30;
            }

            c.V0 = b.ReadU16(c.S2 + 6);
            c.V0 -= 1u;
            b.WriteU16(c.S2 + 6, (ushort)c.V0);
            goto L30;
L18:
            c.S0 = b.ReadU32(c.S2 + 164);
            c.A0 = c.S0;
            c.RA = 2149384424u;
            UpdateFoot(c, m);
            c.V0 = b.ReadU8(c.S0 + 159);
            // Once the lead foot's counter reaches 13, the foot 188 bytes before it also updates.
            c.V0 = (uint) (c.V0 < 13 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S0 - 188;
                c.RA = 2149384452u;
                UpdateFoot(c, m);
            }

            c.V1 = b.ReadU16(c.S0 + 44);
            c.V0 = 5u;
            // When both feet reach step 5, they go back to step 2. The function pointer in the
            // global word at 2147745792 - 14400 is then called with 1. The body returns to step 3,
            // or to step 6 if +156 is nonzero.
            if (c.V1 == c.V0)
            {
                c.V0 = b.ReadU16(c.S0 - 144);
                if (c.V0 != c.V1)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    b.WriteU16(c.S0 + 44, (ushort)c.V0);
                    b.WriteU16(c.S0 - 144, (ushort)c.V0);
                    c.V0 = 2147745792u;
                    c.V0 = b.ReadU32(c.V0 - 14400);
                    c.A0 = 1u;
                    c.RA = 2149384512u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = b.ReadU8(c.S2 + 156);
                    c.V0 = 3u;
                    if (c.V1 == 0)
                    {
                        b.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                    else
                    {
                        b.WriteU16(c.S2 + 44, (ushort)c.V0);
                        c.V0 = 6u;
                        b.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                }
            }

            c.V1 = b.ReadU16(c.S2 + 46);
            // These shifts compute 188 × +46. The body takes half the x velocity of the foot that
            // many bytes below +164's foot. The shift is arithmetic, so negative speeds stay
            // negative.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 4;
            c.V0 -= c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 - c.V0;
            c.V0 = b.ReadU32(c.V0 + 8);
            c.V0 = (uint) ((int) c.V0 >> 1);
            b.WriteU32(c.S2 + 8, c.V0);
            c.V0 = b.ReadU8(c.S0 + 159);
            c.V0 = (uint) (c.V0 < 24 ? 1 : 0);
            // Before the foot's frame 24, the body takes a quarter of the foot's vertical speed;
            // from frame 24 on it gets none.
            if (c.V0 == 0)
            {
                b.WriteU32(c.S2 + 12, 0u);
            }
            else
            {
                c.V0 = b.ReadU32(c.S0 + 12);
                c.V0 = (uint) ((int) c.V0 >> 2);
                b.WriteU32(c.S2 + 12, c.V0);
            }

            c.A0 = 2149056512u;
            c.A0 += 7560u;
            c.V0 = b.ReadU8(c.S2 + 156);
            c.V1 = b.ReadU8(c.S2 + 68);
            c.A1 = c.S2;
            c.V0 |= c.V1;
            b.WriteU8(c.S2 + 156, (byte)c.V0);
            goto L24;
L19:
            c.V0 = b.ReadU8(c.S2 + 159);
            c.V1 = 1u;
            c.V0 += 1u;
            b.WriteU8(c.S2 + 159, (byte)c.V0);
            c.V0 &= 255u;
            if (c.V0 != c.V1)
            {
                c.V1 = 4294901760u;
            }
            else
            {
                c.V1 = 4294901760u;
                // The first frame sets the vertical speed to 0x1B200 (about +1.695) and clears +80
                // and +82. Each later frame adds -1.0.
                c.V0 = 65536u;
                c.V0 |= 45568u;
                b.WriteU16(c.S2 + 82, (ushort)0);
                b.WriteU16(c.S2 + 80, (ushort)0);
                goto L20;
            }

            c.V0 = b.ReadU32(c.S2 + 12);
            c.V0 += c.V1;
L20:
            b.WriteU32(c.S2 + 12, c.V0);
            c.V1 = b.ReadU8(c.S2 + 159);
            c.V0 = 4u;
            // On frame 4 this sets step 7, sets all four feet to step 3, toggles +46 and counts
            // +158 up.
            if (c.V1 != c.V0)
            {
                c.V0 = 7u;
                goto L23;
            }

            c.V0 = 7u;
            c.V1 = b.ReadU16(c.S2 + 46);
            b.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 3u;
            b.WriteU16(c.S2 + 232, (ushort)c.V0);
            b.WriteU16(c.S2 + 420, (ushort)c.V0);
            b.WriteU16(c.S2 + 608, (ushort)c.V0);
            b.WriteU16(c.S2 + 796, (ushort)c.V0);
            b.WriteU8(c.S2 + 159, (byte)0);
            c.V1 ^= 1u;
            b.WriteU16(c.S2 + 46, (ushort)c.V1);
            c.V1 = b.ReadU8(c.S2 + 158);
            c.V0 = b.ReadU16(c.S2 + 46);
            c.V1 += 1u;
            b.WriteU8(c.S2 + 158, (byte)c.V1);
            // This computes 188 × +46 + 188, so +164 points at the first foot when +46 is 0 and at
            // the third when it is 1.
            c.V1 = c.V0 << 1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 4;
            c.V0 -= c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += 188;
            c.V1 = b.ReadU8(c.S2 + 158);
            c.V0 = c.S2 + c.V0;
            c.V1 &= 1u;
            // On an odd +158 a collider probe runs, and any result other than 1 resets at once.
            // Otherwise the reset waits until +158 reaches 9.
            if (c.V1 == 0)
            {
                b.WriteU32(c.S2 + 164, c.V0);
            }
            else
            {
                b.WriteU32(c.S2 + 164, c.V0);
                c.A1 = b.ReadU16(c.S2 + 20);
                c.A0 = 2149056512u;
                c.A0 += 7484u;
                c.A1 ^= 1u;
                c.RA = 2149384864u;
                CheckColliderOffsets_no0(c, m);
                c.V0 &= 255u;
                c.V1 = 1u;
                if (c.V0 != c.V1)
                {
                    c.S3 = 0u;
                    goto L21;
                }

                c.S3 = 0u;
            }

            c.V0 = b.ReadU8(c.S2 + 158);
            c.V0 = (uint) (c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.S3 = 0u;
                goto L23;
            }

            c.S3 = 0u;
L21:
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 22184;
            c.S1 = 0u;
            c.V1 = b.ReadU16(c.S2 + 46);
            c.V0 = 3u;
            b.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 2u;
            b.WriteU8(c.S2 + 156, (byte)0);
            b.WriteU8(c.S2 + 158, (byte)0);
            b.WriteU8(c.S2 + 159, (byte)0);
            b.WriteU32(c.S2 + 12, 0u);
            b.WriteU16(c.S2 + 48, (ushort)0);
            b.WriteU16(c.S2 + 232, (ushort)c.V0);
            b.WriteU16(c.S2 + 420, (ushort)c.V0);
            b.WriteU16(c.S2 + 608, (ushort)c.V0);
            b.WriteU16(c.S2 + 796, (ushort)c.V0);
            b.WriteU8(c.S2 + 157, (byte)0);
            b.WriteU16(c.S2 + 82, (ushort)0);
            b.WriteU16(c.S2 + 80, (ushort)0);
            c.V1 ^= 1u;
            b.WriteU16(c.S2 + 46, (ushort)c.V1);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 2149384996u;
                AllocEntity_no0(c, m);
                c.S0 = c.V0;
                // A full pool yields 0. That piece is skipped, but the index still advances, so
                // there are at most three attempts.
                if (c.S0 == 0)
                {
                    c.A0 = 39u;
                }
                else
                {
                    c.A0 = 39u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149385020u;
                    CreateEntityFromEntity_no0(c, m);
                    c.V0 = b.ReadU16(c.S2 + 20);
                    if (c.V0 != 0)
                    {
                        c.RA = 2149385044u;
                        Random_no0(c, m);
                        // The x shift is 24 to 27 plus 4 × index, subtracted when +20 is set. The
                        // y shift is 4 + 2 × index. For example, index 2 with a random value of 1
                        // shifts x by 33 and y by 8.
                        c.V0 &= 3u;
                        c.V0 += 24u;
                        c.V1 = b.ReadU16(c.S0 + 2);
                        c.V0 = c.S1 + c.V0;
                        c.V1 -= c.V0;
                    }
                    else
                    {
                        c.RA = 2149385076u;
                        Random_no0(c, m);
                        c.V0 &= 3u;
                        c.V0 += 24u;
                        c.V1 = b.ReadU16(c.S0 + 2);
                        c.V0 = c.S1 + c.V0;
                        c.V1 = c.V1 + c.V0;
                    }

                    b.WriteU16(c.S0 + 2, (ushort)c.V1);
                    c.V0 = b.ReadU16(c.S0 + 6);
                    c.V1 = c.S3 << 1;
                    c.V0 += 4u;
                    c.V0 = c.V0 + c.V1;
                    b.WriteU16(c.S0 + 6, (ushort)c.V0);
                }

                c.S3 += 1u;
                c.V0 = (uint) ((int) c.S3 < 3 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S1 += 4u;
            }

            c.S1 += 4u;
            goto L23;
L22:
            c.S0 = b.ReadU32(c.S2 + 164);
            c.A0 = c.S0;
            c.RA = 2149385156u;
            UpdateFoot(c, m);
            c.V0 = b.ReadU8(c.S0 + 159);
            c.V0 = (uint) (c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S0 + 188;
                c.RA = 2149385184u;
                UpdateFoot(c, m);
            }

            c.V1 = b.ReadU16(c.S0 + 232);
            c.V0 = 5u;
            if (c.V1 == c.V0)
            {
                c.V0 = b.ReadU16(c.S0 + 44);
                if (c.V0 != c.V1)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    b.WriteU16(c.S0 + 44, (ushort)c.V0);
                    b.WriteU16(c.S0 + 232, (ushort)c.V0);
                    c.V0 = 6u;
                    b.WriteU16(c.S2 + 44, (ushort)c.V0);
                }
            }

            c.V1 = b.ReadU16(c.S2 + 46);
            // This uses the same 188 × +46 stride, but it is added here, so the foot used lies
            // above +164's foot.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 4;
            c.V0 -= c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.S0;
            c.V0 = b.ReadU32(c.V0 + 8);
            c.V0 = (uint) ((int) c.V0 >> 1);
            b.WriteU32(c.S2 + 8, c.V0);
            c.V0 = b.ReadU8(c.S0 + 159);
            // Before the foot's frame 6, the body takes an eighth of the foot's vertical speed;
            // after that it gets none.
            c.V0 = (uint) (c.V0 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                b.WriteU32(c.S2 + 12, 0u);
            }
            else
            {
                c.V0 = b.ReadU32(c.S0 + 12);
                c.V0 = (uint) ((int) c.V0 >> 3);
                b.WriteU32(c.S2 + 12, c.V0);
            }

L23:
            c.A0 = 2149056512u;
            c.A0 += 7584u;
            c.A1 = c.S2;
L24:
            c.RA = 2149385344u;
            Dispatcher.Call(c, m, 2149349680u);
            c.RA = 2149385352u;
            MoveEntity_no0(c, m);
            goto L30;
L25:
            c.S0 = c.S2;
            c.V0 = b.ReadU32(c.S2 + 160);
            c.V1 = 8u;
            b.WriteU16(c.V0 + 44, (ushort)c.V1);
            c.V0 = b.ReadU16(c.S2 + 44);
            c.S3 = 9u;
            b.WriteU32(c.S2 + 8, 0u);
            c.V0 += 1u;
            b.WriteU16(c.S2 + 44, (ushort)c.V0);
            // This clears +60 in the body and the nine slots after it. S3 runs from 9 down to 0,
            // giving ten stores.
            while (true)
            {
                Interrupts.Poll(c, m);
                b.WriteU16(c.S0 + 60, (ushort)0);
                c.S3 -= 1u;
                if ((int)c.S3 < 0) break;
                c.S0 += 188;
            }

            c.S0 += 188;
            goto L30;
L26:
            c.V0 = b.ReadU32(c.S2 + 160);
            c.V1 = b.ReadU16(c.V0 + 38);
            c.V0 = 36u;
            // This waits while the slot 9 entity's +38 equals 36. After that, a ground hit
            // triggers the pointer call and the next step.
            if (c.V1 == c.V0)
            {
                goto L30;
            }

            c.A0 = 2149056512u;
            c.A0 += 7540u;
            c.RA = 2149385460u;
            UnkCollisionFunc3_no0(c, m);
            c.V0 &= 1u;
            if (c.V0 == 0)
            {
                goto L30;
            }

            c.V0 = 2147745792u;
            c.V0 = b.ReadU32(c.V0 - 14400);
            c.A0 = 1u;
            c.RA = 2149385492u;
            Dispatcher.Call(c, m, c.V0);
            goto L28;
L27:
            c.S3 = 0u;
            c.RA = 2149385508u;
            Random_no0(c, m);
            c.A1 = 6u;
            c.A0 = c.V0 & 1u;
            // 144 + 188 addresses the first foot's +144 link. Each pass sets the foot and its
            // partner to step 6 and gives both the same random bit at +48.
            c.V1 = c.S2 + 144;
            c.V1 += 188;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = b.ReadU32(c.V1);
                b.WriteU16(c.V1 - 100, (ushort)c.A1);
                b.WriteU16(c.V1 - 96, (ushort)c.A0);
                b.WriteU16(c.V0 + 44, (ushort)c.A1);
                c.V0 = b.ReadU32(c.V1);
                c.S3 += 1u;
                b.WriteU16(c.V0 + 48, (ushort)c.A0);
                c.V0 = (uint) ((int) c.S3 < 4 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 += 188;
            }

            c.V1 += 188;
            b.WriteU32(c.S2 + 152, 0u);
            c.S3 = 0u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 22184;
            c.S1 = 2149056512u;
            c.S1 += 7464u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 2149385600u;
                AllocEntity_no0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    // The count rises even when allocation fails, which caps this at three
                    // attempts.
                    c.S3 += 1u;
                }
                else
                {
                    c.S3 += 1u;
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149385628u;
                    CreateEntityFromEntity_no0(c, m);
                    c.V0 = 3u;
                    b.WriteU16(c.S0 + 48, (ushort)c.V0);
                    c.V0 = b.ReadU16(c.S0 + 2);
                    // Each piece's x shift comes from a halfword table at 2149056512 + 7464, and
                    // its +36 is set 9 above the body's.
                    c.V1 = b.ReadU16(c.S1);
                    c.V0 = c.V0 + c.V1;
                    b.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = b.ReadU16(c.S2 + 36);
                    c.V0 += 9u;
                    b.WriteU16(c.S0 + 36, (ushort)c.V0);
                }

                c.V0 = (uint) ((int) c.S3 < 3 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S1 += 2u;
            }

            c.S1 += 2u;
            c.V0 = 2147745792u;
            c.V0 = b.ReadU32(c.V0 - 14400);
            c.A0 = 1u;
            c.RA = 2149385704u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1689u;
            c.RA = 2149385712u;
            Dispatcher.Call(c, m, 2149369432u);
            c.A0 = b.ReadU32(c.S2 + 124);
            b.WriteU8(c.S2 + 156, (byte)0);
            b.WriteU8(c.S2 + 157, (byte)0);
            b.WriteU16(c.S2 + 86, (ushort)0);
            c.RA = 2149385732u;
            DestroyEntity_no0(c, m);
L28:
            c.V0 = b.ReadU16(c.S2 + 44);
            c.V0 += 1u;
            b.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L30;
L29:
            c.V0 = b.ReadU8(c.S2 + 156);
            c.V1 = c.V0 + 1u;
            // +156 paces the bursts. Values 0 to 5 just count up, so a burst fires every 7 frames.
            c.V0 = (uint) (c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0)
            {
                b.WriteU8(c.S2 + 156, (byte)c.V1);
            }
            else
            {
                b.WriteU8(c.S2 + 156, (byte)c.V1);
                c.V0 = b.ReadU8(c.S2 + 157);
                // +157 counts bursts. After 24 bursts the body destroys itself.
                c.V0 = (uint) (c.V0 < 24 ? 1 : 0);
                if (c.V0 == 0)
                {
                    b.WriteU8(c.S2 + 156, (byte)0);
                }
                else
                {
                    b.WriteU8(c.S2 + 156, (byte)0);
                    c.A0 = c.S2;
                    c.A1 = 2u;
                    c.RA = 2149385808u;
                    func_us_801D0898(c, m);
                    c.V0 = 2147745792u;
                    c.V0 = b.ReadU32(c.V0 - 13928);
                    // The extra spawn is skipped when the bit with mask 2 is set in the global
                    // word at 2147745792 - 13928.
                    c.V0 &= 2u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152;
                        c.A1 = c.A0 + 6016;
                        c.RA = 2149385848u;
                        AllocEntity_no0(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 2u;
                        }
                        else
                        {
                            c.A0 = 2u;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 2149385872u;
                            CreateEntityFromEntity_no0(c, m);
                            c.V0 = 2u;
                            b.WriteU16(c.S0 + 48, (ushort)c.V0);
                        }
                    }

                    c.V0 = b.ReadU8(c.S2 + 157);
                    c.V0 += 1u;
                    b.WriteU8(c.S2 + 157, (byte)c.V0);
                    goto L30;
                }

                c.A0 = c.S2;
                c.RA = 2149385908u;
                DestroyEntity_no0(c, m);
            }

L30:
            c.V0 = b.ReadU16(c.S2 + 44);
            // Only steps 3 through 10 recentre the body. Subtracting 3 makes steps 0 to 2 wrap to
            // huge unsigned values, so one unsigned compare against 8 rejects both ends.
            c.V0 -= 3u;
            c.V0 = (uint) (c.V0 < 8 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = b.ReadU32(c.S2 + 128);
                c.V1 = b.ReadU32(c.S2 + 140);
                c.V0 = b.ReadU32(c.V0);
                c.V1 = b.ReadU32(c.V1);
                c.V0 = c.V0 + c.V1;
                // Adding the sign bit before the arithmetic shift rounds the average toward zero.
                // A sum of -3 gives -1 rather than -2. The body's 16.16 x becomes the midpoint of
                // the feet linked at +128 and +140.
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint) ((int) c.V0 >> 1);
                b.WriteU32(c.S2, c.V0);
            }

            c.RA = b.ReadU32(c.SP + 36);
            c.S4 = b.ReadU32(c.SP + 32);
            c.S3 = b.ReadU32(c.SP + 28);
            c.S2 = b.ReadU32(c.SP + 24);
            c.S1 = b.ReadU32(c.SP + 20);
            c.S0 = b.ReadU32(c.SP + 16);
            c.SP += 40u;
        }
#endif
    }
}
