using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_mad
{
#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_mad(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 80-byte frame saves S0, S1 and RA. S0 is stored before it is overwritten with the
        // entity pointer, which every field offset below is relative to.
        c.SP -= 80;
        mem.WriteU32(c.SP + 64, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 72, c.RA);
        mem.WriteU32(c.SP + 68, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = mem.ReadU16(c.S0 + 44);
        // Both arms leave S1 as the type from +48 with bit 15 masked off. Bit 15 is tested
        // separately in the wait states, where it freezes the countdown.
        if (c.V1 == 0)
        {
            c.S1 = c.V0 & 32767;
        }
        else
        {
            // The type times 4 selects this drop's animation table entry, so type 3 reads the word
            // 12 bytes past the base.
            c.S1 = c.V0 & 32767;
            c.V0 = c.S1 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 3504);
            c.A1 = c.S0;
            c.RA = 2149136928;
            AnimateEntity_mad(c, m);
            c.V0 = mem.ReadU16(c.S0 + 44);
            // After animating, a state from 1 to 4 is forced to 5 once byte +72 is nonzero. State
            // 0 and states 5 and above are left alone.
            if (c.V0 == 0)
            {
                c.V0 = (c.V0 < 5) ? 1u : 0u;
            }
            else
            {
                c.V0 = (c.V0 < 5) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8(c.S0 + 72);
                    if (c.V0 == 0)
                    {
                        c.V0 = 5;
                    }
                    else
                    {
                        c.V0 = 5;
                        mem.WriteU16(c.S0 + 44, (ushort) c.V0);
                    }
                }
            }
        }
        // +22 is cleared on every call. It is set to 33119 only when +109 is 24 or more, bit 1 of
        // the global flag word is clear and the stored type is exactly 1.
        c.V0 = mem.ReadU8(c.S0 + 109);
        c.V0 = (c.V0 < 24) ? 1u : 0u;
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S0 + 22, (ushort) 0);
        }
        else
        {
            mem.WriteU16(c.S0 + 22, (ushort) 0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14464);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V1 = mem.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0)
                {
                    c.V0 = 33119;
                }
                else
                {
                    c.V0 = 33119;
                    mem.WriteU16(c.S0 + 22, (ushort) c.V0);
                }
            }
        }
        // The state at +44 indexes an 8-entry table of handler addresses, 4 bytes each. A state of
        // 8 or more runs no handler and goes straight to exit.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (c.V1 < 8) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149122048;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 10180);
            // The handler address taken from the state table is matched against the entry points
            // of this routine. Addresses up to the first group's limit run the drop states, and
            // the higher group runs the equipment drop states that end at itemExit.
            uint b = c.V0;
            if (b <= 2149137964)
            {
                if (b <= 2149137336)
                {
                    if (b == 2149137080)
                        goto stateInit;
                    if (b == 2149137228)
                        goto stateCheckSpawn;
                    if (b == 2149137336)
                        goto stateFall;
                }
                else
                {
                    if (b <= 2149137740)
                    {
                        if (b == 2149137644)
                            goto stateWait;
                        if (b == 2149137740)
                            goto stateBlink;
                    }
                    else
                    {
                        if (b == 2149137796)
                            goto stateCollect;
                        if (b == 2149137964)
                            goto stateCollectAnim;
                    }
                }
            }
            else
            {
                if (b <= 2149139592)
                {
                    if (b == 2149138944)
                        goto exit;
                    if (b == 2149139568)
                        goto itemInit;
                    if (b == 2149139592)
                        goto itemCheckSpawn;
                }
                else
                {
                    if (b <= 2149140296)
                    {
                        if (b == 2149140068)
                            goto itemFall;
                        if (b == 2149140296)
                            goto itemWait;
                    }
                    else
                    {
                        if (b == 2149140372)
                            goto itemBlink;
                        if (b == 2149140484)
                            goto itemCollect;
                    }
                }
            }
            // An address that matches none of the above is called through the dispatcher, and this
            // routine then returns at once without passing through exit.
            Dispatcher.Call(c, m, c.V0);
            return;
        stateInit:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1276;
            c.RA = 2149137096;
            InitializeEntity_mad(c, m);
            c.V0 = 2148073472;
            c.V0 = mem.ReadU16(c.V0 + 28344);
            mem.WriteU8(c.S0 + 24, (byte) 0);
            c.V0 = c.V0 - 20;
            mem.WriteU16(c.S0 + 36, (ushort) c.V0);
            // Types of 24 and above are reset to 0, both in S1 and in the stored field at +48.
            c.V0 = (c.S1 < 24) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = c.S1 - 14;
            }
            else
            {
                c.V0 = c.S1 - 14;
                mem.WriteU16(c.S0 + 48, (ushort) 0);
                c.S1 = 0;
                c.V0 = c.S1 - 14;
            }
            // Because the subtraction is unsigned, this is true only for types 14 to 22; type 10
            // wraps to a huge value and fails. Inside that range, a type equal to the table entry
            // chosen by the global word is rewritten to 1 in +48 and A0. S1 is left at 1 in both
            // arms.
            c.V0 = (c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = c.S1 & 65535;
            }
            else
            {
                c.A0 = c.S1 & 65535;
                c.V0 = 2148073472;
                c.V0 = mem.ReadU32(c.V0 + 30376);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 3404);
                if (c.S1 != c.V0)
                {
                    c.S1 = 1;
                }
                else
                {
                    c.S1 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort) c.S1);
                    c.A0 = c.S1 & 65535;
                }
            }
            // Only types 0 and 2 get byte +70 set to 4; every other type exits without touching
            // it.
            if (c.A0 == 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                if (c.A0 != c.V0)
                    goto exit;
            }
            c.V0 = 4;
            mem.WriteU8(c.S0 + 70, (byte) c.V0);
            goto exit;
        stateCheckSpawn:
            c.A2 = c.SP + 16;
            // +2 and +6 are read as signed 16-bit coordinates and passed, together with the result
            // buffer at SP+16, to the probe routine held in the global function table.
            c.A0 = (uint)(short) mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short) mem.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14664);
            c.A3 = 0;
            c.RA = 2149137260;
            Dispatcher.Call(c, m, c.V0);
            // If any of the low three result bits is set, the drop spawned inside collision and is
            // removed; otherwise it advances to the next state.
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 7;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 2149137288;
                DestroyEntity_mad(c, m);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort) c.V0);
            }
            // For type 0 only, +132 gets -65536 as a signed word and +136 gets 2048, whichever arm
            // of the check above ran.
            if (c.S1 != 0)
            {
                c.V0 = 4294901760;
                goto exit;
            }
            c.V0 = 4294901760;
            mem.WriteU32(c.S0 + 132, c.V0);
            c.V0 = 2048;
            mem.WriteU16(c.S0 + 136, (ushort) c.V0);
            goto exit;
        stateFall:
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 16;
            }
            else
            {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short) mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short) mem.ReadU16(c.S0 + 6);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14664);
                c.A1 = c.A1 - 7;
                c.RA = 2149137384;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                    mem.WriteU32(c.S0 + 12, 0);
            }
            c.RA = 2149137416;
            MoveEntity_mad(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short) mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short) mem.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14664);
            // The probe is repeated 7 units below after MoveEntity so that it tests the new
            // position.
            c.A1 = c.A1 + 7;
            c.RA = 2149137452;
            Dispatcher.Call(c, m, c.V0);
            if (c.S1 != 0)
            {
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    // A landing counts only while +12 is positive. Both speeds are then cleared, y
                    // is snapped by the halfword at SP+40 (24 bytes into the probe result), the
                    // wait timer is set to 240 and the state advances. FallEntity is skipped on
                    // that call.
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 240;
                    }
                    else
                    {
                        c.V0 = 240;
                        mem.WriteU32(c.S0 + 8, 0);
                        mem.WriteU32(c.S0 + 12, 0);
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte) c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort) c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort) c.V1);
                        goto fallHandled;
                    }
                }
                c.RA = 2149137548;
                FallEntity_mad(c, m);
            fallHandled:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3600;
                c.A1 = 2;
                c.RA = 2149137564;
                CheckFieldCollision_mad(c, m);
                goto exit;
            }
            // Type 0 lands on any contact without checking speed and gets a wait of 96. Otherwise
            // the fixed-address routine runs in place of FallEntity.
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0)
            {
                c.V0 = 96;
            }
            else
            {
                c.V0 = 96;
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte) c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort) c.V0);
                mem.WriteU16(c.S0 + 44, (ushort) c.V1);
                goto exit;
            }
            c.RA = 2149137636;
            Dispatcher.Call(c, m, 2149135436);
            goto exit;
        stateWait:
            c.S1 = c.S1 & 65535;
            c.A0 = c.S1;
            c.RA = 2149137656;
            PrizeDropFall2_mad(c, m);
            // While bit 15 of +48 is set, the countdown is frozen. When the byte timer reaches 0
            // it is reloaded with 80, or 64 for type 0, and the state advances. A timer that
            // starts at 0 wraps to 255 first.
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0)
                goto exit;
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 128, (byte) c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0)
                goto exit;
            if (c.S1 != 0)
            {
                c.V0 = 80;
            }
            else
            {
                c.V0 = 80;
                c.V0 = 64;
            }
            mem.WriteU8(c.S0 + 128, (byte) c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort) c.V0);
            goto exit;
        stateBlink:
            c.A0 = c.S1;
            c.RA = 2149137748;
            PrizeDropFall2_mad(c, m);
            // Adding 255 and keeping the low byte decrements the count by one, and reaching 0
            // destroys the drop. +86 is cleared only when bit 1 of the new count is set, which
            // happens on counts such as 2, 3, 6 and 7.
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V1 = c.V0 + 255;
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 128, (byte) c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 2;
                goto destroyDrop;
            }
            c.V0 = c.V1 & 2;
            if (c.V0 == 0)
                goto exit;
            mem.WriteU16(c.S0 + 86, (ushort) 0);
            goto exit;
        stateCollect:
            c.A0 = c.S1 & 65535;
            // Types are dispatched by unsigned range. 0 and 1 call the fixed-address routine, 2 to
            // 11 collect gold, 12 a heart vessel, 13 the dummy collector, 14 to 22 a subweapon and
            // 23 a life vessel. Types 24 and above fall through to destroyDrop.
            c.V0 = (c.A0 < 2) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = (c.A0 < 12) ? 1u : 0u;
            }
            else
            {
                c.V0 = (c.A0 < 12) ? 1u : 0u;
                c.RA = 2149137820;
                Dispatcher.Call(c, m, 2149135916);
                goto exit;
            }
            if (c.V0 == 0)
            {
                c.V0 = 12;
            }
            else
            {
                c.V0 = 12;
                c.RA = 2149137844;
                CollectGold_mad(c, m);
                goto exit;
            }
            if (c.A0 != c.V0)
            {
                c.V0 = (c.A0 < 14) ? 1u : 0u;
            }
            else
            {
                c.V0 = (c.A0 < 14) ? 1u : 0u;
                c.RA = 2149137868;
                CollectHeartVessel_mad(c, m);
                goto exit;
            }
            if (c.V0 == 0)
            {
                c.V0 = (c.A0 < 23) ? 1u : 0u;
            }
            else
            {
                c.V0 = (c.A0 < 23) ? 1u : 0u;
                c.RA = 2149137892;
                CollectDummy_mad(c, m);
                goto exit;
            }
            if (c.V0 == 0)
            {
                c.V0 = 23;
            }
            else
            {
                c.V0 = 23;
                c.RA = 2149137916;
                CollectSubweapon_mad(c, m);
                goto exit;
            }
            if (c.A0 == c.V0)
            {
                c.RA = 2149137940;
                CollectLifeVessel_mad(c, m);
                goto exit;
            }
        destroyDrop:
            c.A0 = c.S0;
            c.RA = 2149137956;
            DestroyEntity_mad(c, m);
            goto exit;
        stateCollectAnim:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S1 - 14;
                        goto collectAnimStart;
                    }
                    c.V0 = c.S1 - 14;
                    goto exit;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                    goto exit;
                goto collectAnimGrow;
            // This is the same type remap as in stateInit, so a subweapon equal to the table entry
            // becomes type 1 before the effect starts.
            collectAnimStart:
                c.V0 = (c.V0 < 9) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.S0 + 86, (ushort) 0);
                }
                else
                {
                    mem.WriteU16(c.S0 + 86, (ushort) 0);
                    c.V0 = 2148073472;
                    c.V0 = mem.ReadU32(c.V0 + 30376);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 3404);
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 4;
                        goto allocPrim;
                    }
                    c.A0 = 4;
                    c.S1 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort) c.S1);
                }
                c.A0 = 4;
            allocPrim:
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14668);
                c.A1 = 1;
                c.RA = 2149138108;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto exit;
                }
                // (i*3*4 + i)*4 equals i*52, the size of one primitive record, so index 3 lands
                // 156 bytes into the array. Every read of +100 uses this same stride, so the index
                // and the stride must stay in step.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 27292;
                c.A1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                // The index is stored at +100, and bit 23 of +52 marks that this entity holds a
                // primitive. That flag is cleared when the primitive is freed.
                mem.WriteU32(c.S0 + 100, c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52, c.V0);
                // The byte triples at +4, +16, +28 and +40 all start at 128, which lets the fade
                // in collectAnimGrow reach 0 in 16 steps of 8. The layer at +38 is set one above
                // +36.
                c.V0 = 26;
                mem.WriteU16(c.A1 + 26, (ushort) c.V0);
                c.V0 = 368;
                mem.WriteU16(c.A1 + 14, (ushort) c.V0);
                c.V0 = 32;
                mem.WriteU8(c.A1 + 48, (byte) c.V0);
                mem.WriteU8(c.A1 + 24, (byte) c.V0);
                mem.WriteU8(c.A1 + 49, (byte) c.V0);
                mem.WriteU8(c.A1 + 37, (byte) c.V0);
                c.V0 = 128;
                mem.WriteU8(c.A1 + 40, (byte) c.V0);
                mem.WriteU8(c.A1 + 28, (byte) c.V0);
                mem.WriteU8(c.A1 + 16, (byte) c.V0);
                mem.WriteU8(c.A1 + 4, (byte) c.V0);
                mem.WriteU8(c.A1 + 41, (byte) c.V0);
                mem.WriteU8(c.A1 + 29, (byte) c.V0);
                mem.WriteU8(c.A1 + 17, (byte) c.V0);
                mem.WriteU8(c.A1 + 5, (byte) c.V0);
                mem.WriteU8(c.A1 + 42, (byte) c.V0);
                mem.WriteU8(c.A1 + 30, (byte) c.V0);
                mem.WriteU8(c.A1 + 18, (byte) c.V0);
                mem.WriteU8(c.A1 + 6, (byte) c.V0);
                c.V0 = 8;
                mem.WriteU8(c.A1 + 36, (byte) 0);
                mem.WriteU8(c.A1 + 12, (byte) 0);
                mem.WriteU8(c.A1 + 25, (byte) 0);
                mem.WriteU8(c.A1 + 13, (byte) 0);
                mem.WriteU16(c.A1 + 50, (ushort) c.V0);
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 38, (ushort) c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 46, (ushort) c.V0);
                goto exit;
            }
            c.RA = 2149138332;
            MoveEntity_mad(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short) mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short) mem.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14664);
            c.A1 = c.A1 + 7;
            c.RA = 2149138368;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                // As in stateFall, landing while moving down zeroes the speed, snaps y and
                // advances the substate, and FallEntity is skipped.
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)c.V0 > 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    mem.WriteU32(c.S0 + 8, 0);
                    mem.WriteU32(c.S0 + 12, 0);
                    c.A0 = mem.ReadU16(c.SP + 40);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6, (ushort) c.V0);
                    mem.WriteU16(c.S0 + 46, (ushort) c.V1);
                    goto collectFallHandled;
                }
            }
            c.RA = 2149138452;
            FallEntity_mad(c, m);
        collectFallHandled:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3600;
            c.A1 = 2;
            c.RA = 2149138468;
            CheckFieldCollision_mad(c, m);
            // A nonzero +138 is counted down first. Only when it reaches 0 is the quad drawn as a
            // 2 by 2 box around the position, with +50 set to 55.
            c.V0 = (uint)(short) mem.ReadU16(c.S0 + 138);
            mem.WriteU16(c.S0 + 86, (ushort) 0);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S0 + 138, (ushort) c.V0);
                goto exit;
            }
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 2148007936;
            c.A0 = c.A0 + 27292;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.A1 + 32, (ushort) c.V1);
            mem.WriteU16(c.A1 + 8, (ushort) c.V1);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 44, (ushort) c.V0);
            mem.WriteU16(c.A1 + 20, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.A1 + 22, (ushort) c.V0);
            mem.WriteU16(c.A1 + 10, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = 55;
            mem.WriteU16(c.A1 + 50, (ushort) c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 46, (ushort) c.V0);
            mem.WriteU16(c.A1 + 34, (ushort) c.V0);
            goto exit;
        collectAnimGrow:
            c.A0 = c.S1;
            c.RA = 2149138624;
            PrizeDropFall2_mad(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = mem.ReadU16(c.S0 + 138);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 27292;
            c.A1 = c.V0 + c.V1;
            // The grow counter at +138 rises by 1 on each call. Up to 16 it is used as the half
            // size, so a counter of 10 gives a quad from x-10 to x+10. From 17 on, the half size
            // is 32 minus the counter and each colour byte drops by 8. At 20 the half size is 12,
            // and at 32 both the size and the colours reach 0 (128 - 16*8).
            c.A0 = c.A0 + 1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 138, (ushort) c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 138, (ushort) c.V1);
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 86, (ushort) 0);
                goto updatePrimQuad;
            }
            c.V1 = 32;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40);
            c.V1 = mem.ReadU8(c.A1 + 41);
            c.A0 = mem.ReadU8(c.A1 + 42);
            c.V0 = c.V0 - 8;
            c.V1 = c.V1 - 8;
            c.A0 = c.A0 - 8;
            mem.WriteU8(c.A1 + 40, (byte) c.V0);
            mem.WriteU8(c.A1 + 28, (byte) c.V0);
            mem.WriteU8(c.A1 + 16, (byte) c.V0);
            mem.WriteU8(c.A1 + 4, (byte) c.V0);
            mem.WriteU8(c.A1 + 41, (byte) c.V1);
            mem.WriteU8(c.A1 + 29, (byte) c.V1);
            mem.WriteU8(c.A1 + 17, (byte) c.V1);
            mem.WriteU8(c.A1 + 5, (byte) c.V1);
            mem.WriteU8(c.A1 + 42, (byte) c.A0);
            mem.WriteU8(c.A1 + 30, (byte) c.A0);
            mem.WriteU8(c.A1 + 18, (byte) c.A0);
            mem.WriteU8(c.A1 + 6, (byte) c.A0);
        updatePrimQuad:
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 32, (ushort) c.V0);
            mem.WriteU16(c.A1 + 8, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 44, (ushort) c.V0);
            mem.WriteU16(c.A1 + 20, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 22, (ushort) c.V0);
            mem.WriteU16(c.A1 + 10, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 46, (ushort) c.V0);
            mem.WriteU16(c.A1 + 34, (ushort) c.V0);
            c.V1 = (uint)(short) mem.ReadU16(c.S0 + 138);
            c.V0 = 32;
            // When the counter is exactly 32, the primitive is freed and bit 23 of +52 is cleared
            // with mask 0xFF7FFFFF. The timer is then set to 208, and the drop goes back to state
            // 3 with substate 0.
            if (c.V1 == c.V0)
            {
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14672);
                c.RA = 2149138904;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 4286513152;
                c.A0 = c.A0 | 65535;
                c.V1 = mem.ReadU32(c.S0 + 52);
                c.V0 = 208;
                mem.WriteU8(c.S0 + 128, (byte) c.V0);
                c.V0 = 3;
                mem.WriteU16(c.S0 + 44, (ushort) c.V0);
                mem.WriteU16(c.S0 + 46, (ushort) 0);
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.S0 + 52, c.V1);
            }
        }
        exit:
        c.RA = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP = c.SP + 80;
        return;
        itemInit:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1276;
        c.RA = 2149139584;
        InitializeEntity_mad(c, m);
        // +124 starts at 0, so no flash runs before the icon is set up.
        mem.WriteU16(c.S0 + 124, (ushort) 0);
        goto itemUpdateQuad;
        itemCheckSpawn:
        c.A2 = c.SP + 16;
        c.A0 = (uint)(short) mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short) mem.ReadU16(c.S0 + 6);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14664);
        c.A3 = 0;
        c.RA = 2149139624;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 7;
        if (c.V0 != 0)
        {
            c.S1 = 0;
            goto itemDestroy;
        }
        c.S1 = 0;
        // Scans a 32-entry halfword table for the first zero slot. S1 ends as the slot index, or
        // 32 if no slot is free, and the loop polls interrupts on each pass.
        c.S5 = 2149187584;
        c.S5 = c.S5 - 25004;
        c.V0 = c.S1 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = c.S1 + 1;
                goto slotFound;
            }
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
            if (c.V0 == 0)
                break;
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
        slotFound:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.S4 < 32) ? 1u : 0u;
        // Having no free slot or no primitive both lead to the entity being destroyed. On success
        // the slot is marked with 480, so later drops skip it.
        if (c.V0 == 0)
        {
            c.A0 = 4;
        }
        else
        {
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14668);
            c.A1 = 1;
            c.RA = 2149139744;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S3 != c.V0)
            {
                c.V1 = 8388608;
                goto primAllocated;
            }
            c.V1 = 8388608;
        }
        c.A0 = c.S0;
        c.RA = 2149139772;
        DestroyEntity_mad(c, m);
        goto itemExit;
        primAllocated:
        c.V0 = mem.ReadU32(c.S0 + 52);
        mem.WriteU32(c.S0 + 100, c.S3);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480;
        mem.WriteU16(c.V0, (ushort) c.V1);
        // S2 must carry the item id on entry, because it is not set here. Ids below 173 read a
        // 52-byte record from the first table. Higher ids have 173 subtracted and index the second
        // table, whose records are 32 bytes, so id 175 reads 64 bytes in.
        c.V1 = c.S2 & 65535;
        c.V0 = (c.V1 < 173) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32(c.V1 - 14548);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = mem.ReadU16(c.V0 + 46);
            goto itemLoadIcon;
        }
        c.S2 = c.S2 - 173;
        c.V0 = c.S2 & 65535;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14544);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 24);
        c.A1 = mem.ReadU16(c.V0 + 26);
        itemLoadIcon:
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14552);
        c.A2 = c.S4;
        c.RA = 2149139924;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 27292;
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        // The slot chooses an icon cell. (slot & 7) * 16 gives u from +1 to +15, and (slot & 24) *
        // 2 plus 128 gives v from +1 to +15. Slot 9 gives u 17 to 31 and v 145 to 159. The palette
        // field is set to 464 plus the slot.
        c.A0 = c.V1 & 7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1;
        c.A0 = c.A0 | 15;
        c.V1 = c.V1 & 24;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 129;
        c.V1 = c.V1 | 143;
        c.V0 = 26;
        mem.WriteU16(c.A3 + 26, (ushort) c.V0);
        c.V0 = c.S1 + 464;
        mem.WriteU8(c.A3 + 49, (byte) c.V1);
        mem.WriteU8(c.A3 + 37, (byte) c.V1);
        c.V1 = 128;
        mem.WriteU16(c.A3 + 14, (ushort) c.V0);
        c.V0 = 6;
        mem.WriteU8(c.A3 + 36, (byte) c.A1);
        mem.WriteU8(c.A3 + 12, (byte) c.A1);
        mem.WriteU8(c.A3 + 48, (byte) c.A0);
        mem.WriteU8(c.A3 + 24, (byte) c.A0);
        mem.WriteU8(c.A3 + 25, (byte) c.A2);
        mem.WriteU8(c.A3 + 13, (byte) c.A2);
        mem.WriteU16(c.A3 + 38, (ushort) c.V1);
        mem.WriteU16(c.A3 + 50, (ushort) c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44);
        // +124 starts at 128 and drives the flash in itemUpdateQuad.
        mem.WriteU16(c.S0 + 124, (ushort) c.V1);
        goto itemNextState;
        itemFall:
        c.V0 = mem.ReadU32(c.S0 + 8);
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.SP + 16;
        }
        else
        {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short) mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short) mem.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14664);
            c.A1 = c.A1 - 7;
            c.RA = 2149140116;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
                mem.WriteU32(c.S0 + 12, 0);
        }
        c.RA = 2149140148;
        MoveEntity_mad(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short) mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short) mem.ReadU16(c.S0 + 6);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14664);
        c.A1 = c.A1 + 7;
        c.RA = 2149140184;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 <= 0)
            {
                c.V0 = 240;
            }
            else
            {
                c.V0 = 240;
                mem.WriteU32(c.S0 + 8, 0);
                mem.WriteU32(c.S0 + 12, 0);
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte) c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort) c.V0);
                mem.WriteU16(c.S0 + 44, (ushort) c.V1);
                goto itemFallHandled;
            }
        }
        c.RA = 2149140272;
        FallEntity_mad(c, m);
        itemFallHandled:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 3600;
        c.A1 = 2;
        c.RA = 2149140288;
        CheckFieldCollision_mad(c, m);
        goto itemUpdateQuad;
        itemWait:
        c.A0 = 1;
        c.RA = 2149140304;
        PrizeDropFall2_mad(c, m);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0)
            goto itemUpdateQuad;
        // This is the same countdown as stateWait with a reload of 80, and bit 15 of +48 freezes
        // it here as well.
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU8(c.S0 + 128, (byte) c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 != 0)
        {
            c.V1 = 80;
            goto itemUpdateQuad;
        }
        c.V1 = 80;
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU8(c.S0 + 128, (byte) c.V1);
        itemNextState:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 44, (ushort) c.V0);
        goto itemUpdateQuad;
        itemBlink:
        c.A0 = 1;
        c.RA = 2149140380;
        PrizeDropFall2_mad(c, m);
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.A0 = c.V0 + 255;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128, (byte) c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 == 0)
            goto itemDestroy;
        // While blinking, +50 is 8 on counts with bit 1 set and 2 otherwise, so it alternates
        // every two counts.
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 27292;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2;
        if (c.V0 == 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            mem.WriteU16(c.A3 + 50, (ushort) c.V0);
            goto itemUpdateQuad;
        }
        c.V0 = 2;
        mem.WriteU16(c.A3 + 50, (ushort) c.V0);
        goto itemUpdateQuad;
        itemCollect:
        c.S1 = 2148073472;
        c.S1 = c.S1 + 28352;
        // If the global word is nonzero, the primitive whose index is in the following word is
        // freed and the flag word is zeroed before the item is granted.
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 != 0)
        {
            c.A0 = 2148073472;
            c.A0 = mem.ReadU32(c.A0 + 28356);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14672);
            c.RA = 2149140536;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S1, 0);
        }
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14632);
        c.A0 = 1650;
        c.RA = 2149140560;
        Dispatcher.Call(c, m, c.V0);
        // Ids below 173 use the first table with A1 = 0, and the others use the second table with
        // A1 = 2. A0 is the table index after the 173 offset has been applied.
        c.A0 = c.S2 & 65535;
        c.V0 = (c.A0 < 173) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.A1 = 0;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32(c.V1 - 14548);
            c.V0 = c.V0 << 2;
            goto itemShowName;
        }
        c.S2 = c.S2 - 173;
        c.A0 = c.S2 & 65535;
        c.A1 = 2;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14544);
        c.V0 = c.A0 << 5;
        itemShowName:
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14520);
        // The name pointer is loaded into S1 before the call so that it is still there for
        // BottomCornerText.
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 2149140656;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1;
        c.RA = 2149140668;
        BottomCornerText_mad(c, m);
        itemDestroy:
        c.A0 = c.S0;
        c.RA = 2149140676;
        DestroyEntity_mad(c, m);
        itemUpdateQuad:
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = (c.V0 < 2) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 2148007936;
            c.A0 = c.A0 + 27292;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.A3 = c.V0 + c.A0;
            c.V0 = c.V1 - 7;
            c.V1 = c.V1 + 7;
            mem.WriteU16(c.A3 + 32, (ushort) c.V0);
            mem.WriteU16(c.A3 + 8, (ushort) c.V0);
            mem.WriteU16(c.A3 + 44, (ushort) c.V1);
            mem.WriteU16(c.A3 + 20, (ushort) c.V1);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = c.V0 - 7;
            c.V0 = c.V0 + 7;
            mem.WriteU16(c.A3 + 22, (ushort) c.V1);
            mem.WriteU16(c.A3 + 10, (ushort) c.V1);
            mem.WriteU16(c.A3 + 46, (ushort) c.V0);
            mem.WriteU16(c.A3 + 34, (ushort) c.V0);
            // +124 counts down by one per update, since adding 65535 wraps like -1. While it is
            // nonzero, every colour byte is set to 255 when bit 1 of the new count is set and to
            // 128 otherwise, so the icon flashes for 128 updates after it spawns.
            c.V0 = mem.ReadU16(c.S0 + 124);
            if (c.V0 == 0)
            {
                c.V1 = 65535;
            }
            else
            {
                c.V1 = 65535;
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 124, (ushort) c.V0);
                c.V0 = c.V0 & 2;
                if (c.V0 != 0)
                {
                    c.V0 = 255;
                }
                else
                {
                    c.V0 = 255;
                    c.V0 = 128;
                }
                mem.WriteU8(c.A3 + 42, (byte) c.V0);
                mem.WriteU8(c.A3 + 30, (byte) c.V0);
                mem.WriteU8(c.A3 + 18, (byte) c.V0);
                mem.WriteU8(c.A3 + 6, (byte) c.V0);
                mem.WriteU8(c.A3 + 41, (byte) c.V0);
                mem.WriteU8(c.A3 + 29, (byte) c.V0);
                mem.WriteU8(c.A3 + 17, (byte) c.V0);
                mem.WriteU8(c.A3 + 5, (byte) c.V0);
                mem.WriteU8(c.A3 + 40, (byte) c.V0);
                mem.WriteU8(c.A3 + 28, (byte) c.V0);
                mem.WriteU8(c.A3 + 16, (byte) c.V0);
                mem.WriteU8(c.A3 + 4, (byte) c.V0);
            }
        }
        itemExit:
        c.RA = mem.ReadU32(c.SP + 80);
        c.S5 = mem.ReadU32(c.SP + 76);
        c.S4 = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }
#endif

}
