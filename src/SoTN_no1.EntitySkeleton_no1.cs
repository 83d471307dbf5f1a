/*
 * Runs one update of an entity whose address arrives in A0 and is kept in S1 for the whole call.
 * The halfword at +0x2C selects a 32-bit code address from a table, and a chain of comparisons
 * turns that address into a jump to the matching label. Each handler works only on the entity's
 * fields and on calls such as AnimateEntity_no1, AllocEntity_no1, the entity-creation helpers,
 * SetStep_no1 and func_us_801CDDD8_no1, with results passed back in V0. Handlers above L_801CDB20
 * leave through the register restore at that label. The handlers after it pass through a shared
 * tail at L_801CE8E4, which sets bytes +0x46/+0x47 and halfwords +0x10/+0x12 from the halfword at
 * +0x56 before restoring registers.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySkeleton_no1(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if the memory passed in is not a PSMemory.
            var _mem = (PSMemory)m;
            // Receives the code address read from the state table; it is compared against the
            // handler labels below.
            uint jumpTarget;


            // Reserves 0x28 bytes of stack and saves S1, RA, S3, S2 and S0 at +0x14, +0x20, +0x1C,
            // +0x18 and +0x10, so the epilogue at L_801CDB20 can restore them.
            c.SP = c.SP-0x28;
            _mem.WriteU32(c.SP+0x14, c.S1);
            // From here on S1 is the entity pointer, because A0 is reused as an argument for
            // nearly every call.
            c.S1 = c.A0;
            _mem.WriteU32(c.SP+0x20, c.RA);
            _mem.WriteU32(c.SP+0x1C, c.S3);
            _mem.WriteU32(c.SP+0x18, c.S2);
            _mem.WriteU32(c.SP+0x10, c.S0);
            // Both branches load 6, but only the one where bit 0x100 of the word at +0x34 is set
            // stores it. A set bit therefore forces the state halfword at +0x2C to 6 before the
            // table lookup.
            c.V0 = _mem.ReadU32(c.S1+0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.V0 = 6;
            }
            else
            {
                c.V0 = 6;
                _mem.WriteU16(c.S1+0x2C, (ushort) c.V0);
            }
            // The unsigned compare accepts states 0 to 6 only. A state of 7 or more only computes
            // V0 and falls out of the if to L_801CDB20, so it restores registers and returns
            // without running a handler.
            c.V1 = _mem.ReadU16(c.S1+0x2C);
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // The entry address is 0x801B0000 + 18996 + state*4. For example, state 2 reads
                // the word at 0x801B4A3C, and state 6 reads the word at 0x801B4A4C.
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = _mem.ReadU32(c.At + 18996);
                jumpTarget = c.V0;
                // A binary search over the handler addresses: each range test narrows to a few
                // equality checks, and a match jumps to the label carrying the same number.
                if (jumpTarget <= 0x801CDF48)
                {
                    if (jumpTarget <= 0x801CD7E8)
                    {
                        if (jumpTarget <= 0x801CD6F4)
                        {
                            if (jumpTarget == 0x801CD6D0)
                            {
                                goto L_801CD6D0_no1;
                            }
                            if (jumpTarget == 0x801CD6F4)
                            {
                                goto L_801CD6F4_no1;
                            }
                        }
                        else
                        {
                            if (jumpTarget == 0x801CD720)
                            {
                                goto L_801CD720_no1;
                            }
                            if (jumpTarget == 0x801CD77C)
                            {
                                goto L_801CD77C_no1;
                            }
                            if (jumpTarget == 0x801CD7E8)
                            {
                                goto L_801CD7E8_no1;
                            }
                        }
                    }
                    else if (jumpTarget <= 0x801CDEB4)
                    {
                        if (jumpTarget == 0x801CD908)
                        {
                            goto L_801CD908_no1;
                        }
                        if (jumpTarget == 0x801CDA20)
                        {
                            goto L_801CDA20_no1;
                        }
                        if (jumpTarget == 0x801CDEB4)
                        {
                            goto L_801CDEB4_no1;
                        }
                    }
                    else
                    {
                        if (jumpTarget == 0x801CDEDC)
                        {
                            goto L_801CDEDC_no1;
                        }
                        if (jumpTarget == 0x801CDF0C)
                        {
                            goto L_801CDF0C_no1;
                        }
                        if (jumpTarget == 0x801CDF48)
                        {
                            goto L_801CDF48_no1;
                        }
                    }
                }
                else if (jumpTarget <= 0x801CE430)
                {
                    if (jumpTarget <= 0x801CE298)
                    {
                        if (jumpTarget == 0x801CE0DC)
                        {
                            goto L_801CE0DC_no1;
                        }
                        if (jumpTarget == 0x801CE24C)
                        {
                            goto L_801CE24C_no1;
                        }
                        if (jumpTarget == 0x801CE298)
                        {
                            goto L_801CE298_no1;
                        }
                    }
                    else
                    {
                        if (jumpTarget == 0x801CE2F4)
                        {
                            goto L_801CE2F4_no1;
                        }
                        if (jumpTarget == 0x801CE3D8)
                        {
                            goto L_801CE3D8_no1;
                        }
                        if (jumpTarget == 0x801CE430)
                        {
                            goto L_801CE430_no1;
                        }
                    }
                }
                else if (jumpTarget <= 0x801CE6C0)
                {
                    if (jumpTarget == 0x801CE554)
                    {
                        goto L_801CE554_no1;
                    }
                    if (jumpTarget == 0x801CE5CC)
                    {
                        goto L_801CE5CC_no1;
                    }
                    if (jumpTarget == 0x801CE6C0)
                    {
                        goto L_801CE6C0_no1;
                    }
                }
                else
                {
                    if (jumpTarget == 0x801CE7B8)
                    {
                        goto L_801CE7B8_no1;
                    }
                    if (jumpTarget == 0x801CE854)
                    {
                        goto L_801CE854_no1;
                    }
                    if (jumpTarget == 0x801CE8E4)
                    {
                        goto L_801CE8E4_no1;
                    }
                }
                // A table value that matches none of the handlers is passed to Dispatcher.Call as
                // a code address, and the method returns at once.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Initialises the entity from the data at 0x80180A58, then sets the byte at +0x7C to
            // 0x50 and clears the bytes at +0x80 and +0x84.
            L_801CD6D0_no1:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA58;
                // RA is loaded with the address that follows each call site before the call, so a
                // callee that reads or saves RA sees the value it expects.
                c.RA = 0x801CD6E0;
                InitializeEntity_no1(c, m);
                c.V0 = 0x50;
                _mem.WriteU8(c.S1+0x7C, (byte) c.V0);
                _mem.WriteU8(c.S1+0x80, (byte) 0);
                _mem.WriteU8(c.S1+0x84, (byte) 0);
                goto L_801CDB20_no1;
            L_801CD6F4_no1:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x27F8;
                c.RA = 0x801CD704;
                UnkCollisionFunc3_no1(c, m);
                if (c.V0 == 0)
                {
                    goto L_801CDB20_no1;
                }
                c.V0 = _mem.ReadU16(c.S1+0x2C);
                c.V0 = c.V0 + 1;
                _mem.WriteU16(c.S1+0x2C, (ushort) c.V0);
                goto L_801CDB20_no1;
            L_801CD720_no1:
                c.RA = 0x801CD728;
                Dispatcher.Call(c, m, 0x801C44C8);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x272C;
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                _mem.WriteU16(c.S1+0x14, (ushort) c.V0);
                // The byte at +0x14 is copied into +0x80, which decides the direction of the
                // velocity written below.
                c.V0 = _mem.ReadU8(c.S1+0x14);
                c.A1 = c.S1;
                _mem.WriteU8(c.S1+0x80, (byte) c.V0);
                c.RA = 0x801CD74C;
                // Animates the entity with the data at 0x8018272C, with A1 set to the entity.
                AnimateEntity_no1(c, m);
                // A nonzero byte at +0x80 stores +0x8000 in the word at +0x8; zero stores
                // 0xFFFF8000, which is -0x8000 as a signed word.
                c.V0 = _mem.ReadU8(c.S1+0x80);
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                _mem.WriteU32(c.S1+0x8, c.V0);
                c.RA = 0x801CD768;
                // The routine at 0x801C4458 returns a value that is compared as signed. Below 76
                // sets the state at +0x2C to 3; for example, 40 switches state and 80 does not.
                // Both paths then reach L_801CD7D8.
                Dispatcher.Call(c, m, 0x801C4458);
                c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 3;
                    goto L_801CD7D8_no1;
                }
                c.V0 = 3;
                _mem.WriteU16(c.S1+0x2C, (ushort) c.V0);
                goto L_801CD7D8_no1;
            // Same sequence as L_801CD720 but with the data at 0x8018273C. Here +0x80 receives the
            // facing XOR 1, so the velocity sign is the opposite of L_801CD720 for the same
            // facing.
            L_801CD77C_no1:
                c.RA = 0x801CD784;
                Dispatcher.Call(c, m, 0x801C44C8);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x273C;
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                _mem.WriteU16(c.S1+0x14, (ushort) c.V0);
                c.V0 = _mem.ReadU8(c.S1+0x14);
                c.A1 = c.S1;
                c.V0 = c.V0 ^ 1;
                _mem.WriteU8(c.S1+0x80, (byte) c.V0);
                c.RA = 0x801CD7AC;
                AnimateEntity_no1(c, m);
                c.V0 = _mem.ReadU8(c.S1+0x80);
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                _mem.WriteU32(c.S1+0x8, c.V0);
                c.RA = 0x801CD7C8;
                Dispatcher.Call(c, m, 0x801C4458);
                // Here the state changes to 2 only when the signed result is 93 or more; smaller
                // values leave +0x2C unchanged.
                c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    _mem.WriteU16(c.S1+0x2C, (ushort) c.V0);
                }
            // Shared by the two handlers above: calls the routine at 0x801CD5D8 with A0 = entity,
            // then leaves through L_801CDB20.
            L_801CD7D8_no1:
                c.A0 = c.S1;
                c.RA = 0x801CD7E0;
                Dispatcher.Call(c, m, 0x801CD5D8);
                goto L_801CDB20_no1;
            L_801CD7E8_no1:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x274C;
                c.A1 = c.S1;
                c.RA = 0x801CD7F8;
                AnimateEntity_no1(c, m);
                c.V1 = c.V0;
                c.V0 = c.V1 & 0xFF;
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 & 0x80;
                }
                else
                {
                    // When the result's low byte is zero, SetStep_no1(3) runs and the counter byte
                    // at +0x84 is incremented.
                    c.V0 = c.V1 & 0x80;
                    c.A0 = 3;
                    c.RA = 0x801CD810;
                    SetStep_no1(c, m);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x27D0;
                    // The new byte at +0x7C comes from the byte table at 0x801827D0, indexed by
                    // (bit 0 of +0x30)*4 + (new +0x84 & 3). For example, bit 0 set and +0x84 going
                    // from 2 to 3 gives index 7, so the byte at 0x801827D7 is read.
                    c.V1 = _mem.ReadU8(c.S1+0x84);
                    c.V0 = _mem.ReadU16(c.S1+0x30);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    _mem.WriteU8(c.S1+0x84, (byte) c.V1);
                    c.V1 = c.V1 & 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = _mem.ReadU8(c.V0);
                    _mem.WriteU8(c.S1+0x7C, (byte) c.V0);
                    goto L_801CDB20_no1;
                }
                // When the low byte is nonzero, bit 0x80 of the animation result must be set, and
                // the signed halfword at +0x56 must equal 10, before a child is spawned.
                if (c.V0 == 0)
                {
                    c.V0 = 0xA;
                    goto L_801CDB20_no1;
                }
                c.V0 = 0xA;
                c.V1 = (uint)(short)_mem.ReadU16(c.S1+0x56);
                if (c.V1 != c.V0)
                {
                    goto L_801CDB20_no1;
                }
                // Adding 0x10 and masking to 16 bits makes one unsigned compare cover a signed
                // range: +0x2 values from -16 (0xFFF0) through 272 pass. Then +0x6 must be below
                // 241.
                c.V0 = _mem.ReadU16(c.S1+0x2);
                c.V0 = c.V0 + 0x10;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L_801CDB20_no1;
                }
                c.V0 = _mem.ReadU16(c.S1+0x6);
                c.V0 = (uint)(c.V0 < 241 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L_801CDB20_no1;
                }
                // AllocEntity_no1 searches from 0x8007A958 up to 0x8007C0D8 (start + 0x1780). A
                // zero result means no slot was found, and nothing is spawned.
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x56A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801CD8A0;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    goto L_801CDB20_no1;
                }
                // Calls the routine at 0x801CA21C with 0x6C8 before the child is built with
                // CreateEntityFromCurrentEntity_no1(0x3F, child).
                c.A0 = 0x6C8;
                c.RA = 0x801CD8B4;
                Dispatcher.Call(c, m, 0x801CA21C);
                c.A0 = 0x3F;
                c.A1 = c.S0;
                c.RA = 0x801CD8C0;
                CreateEntityFromCurrentEntity_no1(c, m);
                // Shifts the child 8 units on +0x2 (minus when the parent's facing is nonzero,
                // plus otherwise) and 0x10 units down on +0x6, then copies the parent's facing to
                // the child.
                c.V0 = _mem.ReadU16(c.S1+0x14);
                if (c.V0 != 0)
                {
                    c.V0 = _mem.ReadU16(c.S0+0x2);
                    c.V0 = c.V0 - 8;
                }
                else
                {
                    c.V0 = _mem.ReadU16(c.S0+0x2);
                    c.V0 = c.V0 + 8;
                }
                _mem.WriteU16(c.S0+0x2, (ushort) c.V0);
                c.V0 = _mem.ReadU16(c.S0+0x6);
                c.V0 = c.V0 - 0x10;
                _mem.WriteU16(c.S0+0x6, (ushort) c.V0);
                c.V0 = _mem.ReadU16(c.S1+0x14);
                _mem.WriteU16(c.S0+0x14, (ushort) c.V0);
                goto L_801CDB20_no1;
            L_801CD908_no1:
                c.V1 = _mem.ReadU16(c.S1+0x2E);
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
                        if (c.V1 != 0)
                        {
                            goto L_801CDB20_no1;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 != c.V0)
                        {
                            goto L_801CDB20_no1;
                        }
                        goto L_801CD9F0_no1;
                    }
                    // Substep 0 animates with the data at 0x8018275C. It only continues on a pass
                    // where bit 0 of the result is clear.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x275C;
                    c.A1 = c.S1;
                    c.RA = 0x801CD954;
                    AnimateEntity_no1(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        goto L_801CDB20_no1;
                    }
                    // S0 keeps the direction byte from +0x80 across the call to 0x801C19F0, whose
                    // result is then masked to its low two bits.
                    c.S0 = _mem.ReadU8(c.S1+0x80);
                    c.RA = 0x801CD96C;
                    Dispatcher.Call(c, m, 0x801C19F0);
                    // When both low bits are zero, the direction byte is flipped, so the direction
                    // changes only on those results. For example, a result of 4 flips it and a
                    // result of 5 keeps it.
                    c.V0 = c.V0 & 3;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.S0 & 0xFF;
                    }
                    else
                    {
                        c.V0 = c.S0 & 0xFF;
                        c.S0 = c.S0 ^ 1;
                        c.V0 = c.S0 & 0xFF;
                    }
                    // Sets the word at +0x8 to +0x20000 or 0xFFFE0000 (-0x20000) by direction, and
                    // the word at +0xC to 0xFFFD0000. It also clears the halfwords at +0x50 and
                    // +0x52 and advances the substep to 1.
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x20000;
                    }
                    else
                    {
                        c.V0 = 0x20000;
                        c.V0 = 0xFFFE0000;
                    }
                    _mem.WriteU32(c.S1+0x8, c.V0);
                    c.V1 = _mem.ReadU16(c.S1+0x2E);
                    c.V0 = 0xFFFD0000;
                    _mem.WriteU32(c.S1+0xC, c.V0);
                    _mem.WriteU16(c.S1+0x50, (ushort) 0);
                    _mem.WriteU16(c.S1+0x52, (ushort) 0);
                    c.V1 = c.V1 + 1;
                    _mem.WriteU16(c.S1+0x2E, (ushort) c.V1);
                    goto L_801CDB20_no1;
                }
                // Substep 1 runs UnkCollisionFunc3_no1 with the data at 0x801827F8; a nonzero
                // result moves the substep to 2.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x27F8;
                c.RA = 0x801CD9C0;
                UnkCollisionFunc3_no1(c, m);
                if (c.V0 != 0)
                {
                    c.V0 = _mem.ReadU16(c.S1+0x2E);
                    c.V0 = c.V0 + 1;
                    _mem.WriteU16(c.S1+0x2E, (ushort) c.V0);
                }
                // CheckFieldCollision_no1 with the data at 0x80182810 and A1 = 2 runs on every
                // substep-1 pass, whether or not the substep advanced.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2810;
                c.A1 = 2;
                c.RA = 0x801CD9E8;
                CheckFieldCollision_no1(c, m);
                goto L_801CDB20_no1;
            L_801CD9F0_no1:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2768;
                c.A1 = c.S1;
                c.RA = 0x801CDA00;
                AnimateEntity_no1(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto L_801CDB20_no1;
                }
                _mem.WriteU16(c.S1+0x2E, (ushort) 0);
                c.A0 = 3;
                c.RA = 0x801CDA18;
                SetStep_no1(c, m);
                goto L_801CDB20_no1;
            L_801CDA20_no1:
                c.A0 = 0x62B;
                c.RA = 0x801CDA28;
                Dispatcher.Call(c, m, 0x801CA21C);
                c.S2 = 0;
                c.S3 = 0x80180000;
                c.S3 = c.S3 + 0x27B8;
                do
                {
                    // Interrupts.Poll runs once per pass of the spawn loop.
                    Interrupts.Poll(c, m);
                    // Slots are searched from 0x8007D858 to 0x8007EFD8. This range differs from
                    // the one used by the single-child spawn above.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801CDA44;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    // A failed allocation ends the loop early. The parent is still destroyed
                    // afterwards, so fewer than six children may exist.
                    if (c.S0 == 0)
                    {
                        c.A0 = 0x40;
                        break;
                    }
                    c.A0 = 0x40;
                    c.A1 = c.S0;
                    c.RA = 0x801CDA58;
                    // The child is created with CreateEntityFromCurrentEntity_no1(0x40, child).
                    // Its +0x30 gets the index and its +0x14 copies the parent's facing.
                    CreateEntityFromCurrentEntity_no1(c, m);
                    c.V1 = _mem.ReadU16(c.S1+0x14);
                    c.V0 = c.S2 & 0xFF;
                    _mem.WriteU16(c.S0+0x30, (ushort) c.V0);
                    _mem.WriteU16(c.S0+0x14, (ushort) c.V1);
                    c.V1 = c.S2 & 0xFF;
                    // The child's byte at +0x88 comes from the byte table at 0x80182780 + index.
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = _mem.ReadU8(c.At + 0x2780);
                    _mem.WriteU8(c.S0+0x88, (byte) c.V0);
                    // The child's +0x2 is moved by the halfword at 0x801827B8 + index*2:
                    // subtracted when the parent's facing is nonzero, added otherwise.
                    c.V0 = _mem.ReadU16(c.S1+0x14);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 << 1;
                    }
                    else
                    {
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.S3;
                        c.V1 = _mem.ReadU16(c.S0+0x2);
                        c.V0 = _mem.ReadU16(c.V0);
                        c.V1 = c.V1 - c.V0;
                        goto L_801CDAAC_no1;
                    }
                    c.V0 = c.V0 + c.S3;
                    c.V1 = _mem.ReadU16(c.S0+0x2);
                    c.V0 = _mem.ReadU16(c.V0);
                    c.V1 = c.V1 + c.V0;
                L_801CDAAC_no1:
                    _mem.WriteU16(c.S0+0x2, (ushort) c.V1);
                    c.A0 = c.S2 & 0xFF;
                    c.V1 = c.A0 << 1;
                    c.V0 = _mem.ReadU16(c.S0+0x6);
                    // The child's +0x6 gains the halfword at 0x801827C4 + index*2. The words at
                    // +0x8 and +0xC come from 0x80182788 and 0x801827A0, indexed by index*4.
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V1 = _mem.ReadU16(c.At + 0x27C4);
                    c.A0 = c.A0 << 2;
                    c.V0 = c.V0 + c.V1;
                    _mem.WriteU16(c.S0+0x6, (ushort) c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    c.V0 = _mem.ReadU32(c.At + 0x2788);
                    _mem.WriteU32(c.S0+0x8, c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    c.V0 = _mem.ReadU32(c.At + 0x27A0);
                    c.S2 = c.S2 + 1;
                    _mem.WriteU32(c.S0+0xC, c.V0);
                    // The index is incremented before the compare, so passes run for indices 0
                    // through 5.
                    c.V0 = c.S2 & 0xFF;
                    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                } while (c.V0 != 0);
                // After spawning, the parent entity itself is destroyed; execution then reaches
                // L_801CDB20.
                c.A0 = c.S1;
                c.RA = 0x801CDB20;
                DestroyEntity_no1(c, m);
            }
        // Restores the registers saved by the prologue, releases the 0x28-byte frame and returns.
        L_801CDB20_no1:
            c.RA = _mem.ReadU32(c.SP + 0x20);
            c.S3 = _mem.ReadU32(c.SP + 0x1C);
            c.S2 = _mem.ReadU32(c.SP + 0x18);
            c.S1 = _mem.ReadU32(c.SP + 0x14);
            c.S0 = _mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
            return;
        L_801CDEB4_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xA7C;
            c.RA = 0x801CDEC4;
            InitializeEntity_no1(c, m);
            c.A0 = 0x42;
            c.A1 = c.S1;
            c.A2 = c.S1+0xBC;
            c.RA = 0x801CDED4;
            CreateEntityFromEntity_no1(c, m);
            // This handler and all those below finish through the shared tail at L_801CE8E4.
            goto L_801CE8E4_no1;
        L_801CDEDC_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2900;
            c.RA = 0x801CDEEC;
            UnkCollisionFunc3_no1(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L_801CE8E4_no1;
            }
            c.V0 = _mem.ReadU16(c.S1+0x2C);
            c.V0 = c.V0 + 1;
            _mem.WriteU16(c.S1+0x2C, (ushort) c.V0);
            goto L_801CE8E4_no1;
        L_801CDF0C_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28C0;
            c.A1 = c.S1;
            c.RA = 0x801CDF1C;
            AnimateEntity_no1(c, m);
            c.RA = 0x801CDF24;
            Dispatcher.Call(c, m, 0x801C44C8);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            _mem.WriteU16(c.S1+0x14, (ushort) c.V0);
            c.RA = 0x801CDF34;
            Dispatcher.Call(c, m, 0x801C4458);
            // A signed result from 0x801C4458 below 112 jumps to L_801CE2C4, which re-rolls +0x80
            // and +0x7F and calls func_us_801CDDD8_no1(3). Other values leave the state alone.
            c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L_801CE2C4_no1;
            }
            goto L_801CE8E4_no1;
        L_801CDF48_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28F8;
            c.RA = 0x801CDF58;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = _mem.ReadU8(c.S1+0x7D);
            // Both branches load 1. On the first pass (+0x7D zero), +0x7D is set to 1 and the
            // position adjustment is skipped.
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                // On later passes, a nonzero signed +0x52 skips the adjustment.
                c.V0 = (uint)(short)_mem.ReadU16(c.S1+0x52);
                if (c.V0 != 0)
                {
                    goto L_801CDFDC_no1;
                }
                // Otherwise +0x2 moves by the halfword at 0x80182930 + (signed +0x56)*2: added
                // when facing is nonzero, subtracted when zero. For example, +0x56 = 3 reads
                // 0x80182936.
                c.V0 = _mem.ReadU16(c.S1+0x14);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(short)_mem.ReadU16(c.S1+0x56);
                    c.V1 = _mem.ReadU16(c.S1+0x2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = _mem.ReadU16(c.At + 0x2930);
                    c.V1 = c.V1 + c.V0;
                    _mem.WriteU16(c.S1+0x2, (ushort) c.V1);
                    goto L_801CDFDC_no1;
                }
                c.V0 = (uint)(short)_mem.ReadU16(c.S1+0x56);
                c.V1 = _mem.ReadU16(c.S1+0x2);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = _mem.ReadU16(c.At + 0x2930);
                c.V1 = c.V1 - c.V0;
                _mem.WriteU16(c.S1+0x2, (ushort) c.V1);
                goto L_801CDFDC_no1;
            }
            _mem.WriteU8(c.S1+0x7D, (byte) c.V0);
        L_801CDFDC_no1:
            c.A1 = _mem.ReadU16(c.S1+0x14);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2910;
            c.RA = 0x801CDFF0;
            CheckColliderOffsets_no1(c, m);
            if (c.V0 == 0)
            {
                c.V0 = _mem.ReadU8(c.S1+0x7E);
                c.V0 = c.V0 | 1;
                _mem.WriteU8(c.S1+0x7E, (byte) c.V0);
            }
            // The animation data pointer is the word at 0x8018285C + (byte at +0x80)*4, so +0x80
            // chooses between table entries.
            c.V0 = _mem.ReadU8(c.S1+0x80);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = _mem.ReadU32(c.At + 0x285C);
            c.A1 = c.S1;
            c.RA = 0x801CE028;
            AnimateEntity_no1(c, m);
            // When AnimateEntity_no1 returns zero, +0x2 moves by the same table entry as before
            // but with the opposite sign for each facing.
            if (c.V0 == 0)
            {
                c.V0 = _mem.ReadU16(c.S1+0x14);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(short)_mem.ReadU16(c.S1+0x56);
                    c.V1 = _mem.ReadU16(c.S1+0x2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = _mem.ReadU16(c.At + 0x2930);
                    c.V1 = c.V1 - c.V0;
                }
                else
                {
                    c.V0 = (uint)(short)_mem.ReadU16(c.S1+0x56);
                    c.V1 = _mem.ReadU16(c.S1+0x2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = _mem.ReadU16(c.At + 0x2930);
                    c.V1 = c.V1 + c.V0;
                }
                _mem.WriteU16(c.S1+0x2, (ushort) c.V1);
                // The byte at +0x7F is counted down, and reaching zero also sets bit 0 of +0x7E.
                // For example, starting from 2, the second zero-result pass sets the flag.
                c.V0 = _mem.ReadU8(c.S1+0x7F);
                c.V0 = c.V0 - 1;
                _mem.WriteU8(c.S1+0x7F, (byte) c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0)
                {
                    c.V0 = _mem.ReadU8(c.S1+0x7E);
                    c.V0 = c.V0 | 1;
                    _mem.WriteU8(c.S1+0x7E, (byte) c.V0);
                }
            }
            // With +0x7E still zero the handler ends. Otherwise +0x80 gets bit 0 of one call to
            // 0x801C19F0, and the result of a second call is carried into L_801CE2D8 with A0 = 4.
            c.V0 = _mem.ReadU8(c.S1+0x7E);
            if (c.V0 == 0)
            {
                goto L_801CE8E4_no1;
            }
            c.RA = 0x801CE0C8;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.V0 = c.V0 & 1;
            _mem.WriteU8(c.S1+0x80, (byte) c.V0);
            c.RA = 0x801CE0D4;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.A0 = 4;
            goto L_801CE2D8_no1;
        L_801CE0DC_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28F8;
            c.RA = 0x801CE0EC;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = (uint)(short)_mem.ReadU16(c.S1+0x52);
            if (c.V0 == 0)
            {
                c.V0 = _mem.ReadU16(c.S1+0x14);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(short)_mem.ReadU16(c.S1+0x56);
                    c.V1 = _mem.ReadU16(c.S1+0x2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = _mem.ReadU16(c.At + 0x2940);
                    c.V1 = c.V1 - c.V0;
                }
                else
                {
                    c.V0 = (uint)(short)_mem.ReadU16(c.S1+0x56);
                    c.V1 = _mem.ReadU16(c.S1+0x2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = _mem.ReadU16(c.At + 0x2940);
                    c.V1 = c.V1 + c.V0;
                }
                _mem.WriteU16(c.S1+0x2, (ushort) c.V1);
            }
            c.A1 = _mem.ReadU16(c.S1+0x14);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2910;
            // CheckColliderOffsets_no1 receives the inverted facing here, unlike L_801CDF48, which
            // passes it unchanged.
            c.A1 = c.A1 ^ 1;
            c.RA = 0x801CE164;
            CheckColliderOffsets_no1(c, m);
            if (c.V0 == 0)
            {
                c.V0 = _mem.ReadU8(c.S1+0x7E);
                c.V0 = c.V0 | 1;
                _mem.WriteU8(c.S1+0x7E, (byte) c.V0);
            }
            // Animation data is the word at 0x80182864 + (byte at +0x80)*4. A zero result counts
            // +0x7F down, and reaching zero sets bit 0 of +0x7E, as in L_801CDF48.
            c.V0 = _mem.ReadU8(c.S1+0x80);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = _mem.ReadU32(c.At + 0x2864);
            c.A1 = c.S1;
            c.RA = 0x801CE19C;
            AnimateEntity_no1(c, m);
            if (c.V0 == 0)
            {
                c.V0 = _mem.ReadU8(c.S1+0x7F);
                c.V0 = c.V0 - 1;
                _mem.WriteU8(c.S1+0x7F, (byte) c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0)
                {
                    c.V0 = _mem.ReadU8(c.S1+0x7E);
                    c.V0 = c.V0 | 1;
                    _mem.WriteU8(c.S1+0x7E, (byte) c.V0);
                }
            }
            // Both branches load 1. With no flag set the handler ends; otherwise that 1 is stored
            // into +0x56.
            c.V0 = _mem.ReadU8(c.S1+0x7E);
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto L_801CE8E4_no1;
            }
            c.V0 = 1;
            c.V1 = _mem.ReadU16(c.S1+0x14);
            if (c.V1 == 0)
            {
                _mem.WriteU16(c.S1+0x56, (ushort) c.V0);
            }
            else
            {
                _mem.WriteU16(c.S1+0x56, (ushort) c.V0);
                // The halfword at 0x80182942 is entry 1 of the 0x80182940 table, matching the 1
                // just stored in +0x56. It is added to +0x2 when facing is nonzero and subtracted
                // when zero.
                c.V0 = _mem.ReadU16(c.S1+0x2);
                c.V1 = 0x80180000;
                c.V1 = _mem.ReadU16(c.V1 + 0x2942);
                c.V0 = c.V0 + c.V1;
                goto L_801CE21C_no1;
            }
            c.V0 = _mem.ReadU16(c.S1+0x2);
            c.V1 = 0x80180000;
            c.V1 = _mem.ReadU16(c.V1 + 0x2942);
            c.V0 = c.V0 - c.V1;
        L_801CE21C_no1:
            _mem.WriteU16(c.S1+0x2, (ushort) c.V0);
            // Passes 8 when the halfword at +0x2E is zero and 9 otherwise, then toggles bit 0 of
            // +0x2E. Repeated passes therefore alternate 8, 9, 8.
            c.V0 = _mem.ReadU16(c.S1+0x2E);
            if (c.V0 == 0)
            {
                c.A0 = 8;
            }
            else
            {
                c.A0 = 8;
                c.A0 = 9;
            }
            c.RA = 0x801CE238;
            func_us_801CDDD8_no1(c, m);
            c.V0 = _mem.ReadU16(c.S1+0x2E);
            c.V0 = c.V0 ^ 1;
            _mem.WriteU16(c.S1+0x2E, (ushort) c.V0);
            goto L_801CE8E4_no1;
        L_801CE24C_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x287C;
            c.A1 = c.S1;
            c.RA = 0x801CE25C;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0)
            {
                goto L_801CE8E4_no1;
            }
            c.V0 = _mem.ReadU16(c.S1+0x14);
            // The word at +0x8 becomes 0x14000 when facing is nonzero, or 0xFFFEC000 (-0x14000)
            // when zero. Then func_us_801CDDD8_no1(7) runs.
            if (c.V0 == 0)
            {
                c.V0 = 0x10000;
            }
            else
            {
                c.V0 = 0x10000;
                c.V0 = c.V0 | 0x4000;
                goto L_801CE284_no1;
            }
            c.V0 = 0xFFFE0000;
            c.V0 = c.V0 | 0xC000;
        L_801CE284_no1:
            _mem.WriteU32(c.S1+0x8, c.V0);
            c.A0 = 7;
            c.RA = 0x801CE290;
            func_us_801CDDD8_no1(c, m);
            goto L_801CE8E4_no1;
        L_801CE298_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2888;
            c.A1 = c.S1;
            c.RA = 0x801CE2A8;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0)
            {
                goto L_801CE8E4_no1;
            }
            c.RA = 0x801CE2B8;
            Dispatcher.Call(c, m, 0x801C44C8);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            _mem.WriteU16(c.S1+0x14, (ushort) c.V0);
        // Shared entry point: +0x80 takes bit 0 of one call to 0x801C19F0, and the next call's
        // result is kept in V0. A0 defaults to 3 for func_us_801CDDD8_no1.
        L_801CE2C4_no1:
            c.RA = 0x801CE2CC;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.V0 = c.V0 & 1;
            _mem.WriteU8(c.S1+0x80, (byte) c.V0);
            c.RA = 0x801CE2D8;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.A0 = 3;
        // Reached with A0 = 3 from above or A0 = 4 from L_801CDF48. The byte at +0x7F becomes 1 or
        // 2 from bit 0 of V0 before func_us_801CDDD8_no1 runs.
        L_801CE2D8_no1:
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 + 1;
            _mem.WriteU8(c.S1+0x7F, (byte) c.V0);
            c.RA = 0x801CE2EC;
            func_us_801CDDD8_no1(c, m);
            goto L_801CE8E4_no1;
        L_801CE2F4_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28F8;
            c.RA = 0x801CE304;
            UnkCollisionFunc2_no1(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x286C;
            c.A1 = c.S1;
            c.RA = 0x801CE314;
            AnimateEntity_no1(c, m);
            // When signed +0x56 is 7, the word at +0x8 gains 0x2800 if facing is nonzero (loses it
            // if zero); at 12 the sign is reversed. For example, 0x10000 becomes 0x12800 at 7 and
            // returns to 0x10000 at 12.
            c.V1 = (uint)(short)_mem.ReadU16(c.S1+0x56);
            c.V0 = 7;
            if (c.V1 != c.V0)
            {
                c.V0 = 0xC;
            }
            else
            {
                c.V0 = 0xC;
                c.V0 = _mem.ReadU16(c.S1+0x14);
                if (c.V0 != 0)
                {
                    c.V0 = _mem.ReadU32(c.S1+0x8);
                    c.V0 = c.V0 + 0x2800;
                }
                else
                {
                    c.V0 = _mem.ReadU32(c.S1+0x8);
                    c.V0 = c.V0 - 0x2800;
                }
                _mem.WriteU32(c.S1+0x8, c.V0);
                c.V1 = (uint)(short)_mem.ReadU16(c.S1+0x56);
                c.V0 = 0xC;
            }
            if (c.V1 == c.V0)
            {
                c.V0 = _mem.ReadU16(c.S1+0x14);
                if (c.V0 != 0)
                {
                    c.V0 = _mem.ReadU32(c.S1+0x8);
                    c.V0 = c.V0 - 0x2800;
                }
                else
                {
                    c.V0 = _mem.ReadU32(c.S1+0x8);
                    c.V0 = c.V0 + 0x2800;
                }
                _mem.WriteU32(c.S1+0x8, c.V0);
            }
            // The word at 0x8003C998 is tested in its low three bits. The call with 0x648 happens
            // only when those bits are zero, one value in every eight.
            c.V0 = 0x80040000;
            c.V0 = _mem.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0)
            {
                c.A0 = 0x648;
                c.RA = 0x801CE3AC;
                Dispatcher.Call(c, m, 0x801CA21C);
            }
            // Increments the byte at +0x7C. While the old value is below 97 the handler ends; at
            // 97 or more, the word at +0x8 is zeroed and func_us_801CDDD8_no1(6) runs.
            c.V0 = _mem.ReadU8(c.S1+0x7C);
            c.V1 = c.V0 + 1;
            c.V0 = (uint)(c.V0 < 97 ? 1 : 0);
            if (c.V0 != 0)
            {
                _mem.WriteU8(c.S1+0x7C, (byte) c.V1);
                goto L_801CE8E4_no1;
            }
            _mem.WriteU8(c.S1+0x7C, (byte) c.V1);
            _mem.WriteU32(c.S1+0x8, 0);
            c.A0 = 6;
            c.RA = 0x801CE3D0;
            func_us_801CDDD8_no1(c, m);
            goto L_801CE8E4_no1;
        L_801CE3D8_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2894;
            c.A1 = c.S1;
            c.RA = 0x801CE3E8;
            AnimateEntity_no1(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 0xA;
                c.RA = 0x801CE3F8;
                func_us_801CDDD8_no1(c, m);
            }
            // The full word at +0x50 is compared: 7 triggers the call with 0x6C9, and 11 triggers
            // the call with 0x6C7.
            c.V1 = _mem.ReadU32(c.S1+0x50);
            c.V0 = 7;
            if (c.V1 != c.V0)
            {
                c.V0 = 0xB;
            }
            else
            {
                c.V0 = 0xB;
                c.A0 = 0x6C9;
                c.RA = 0x801CE410;
                Dispatcher.Call(c, m, 0x801CA21C);
                c.V1 = _mem.ReadU32(c.S1+0x50);
                c.V0 = 0xB;
            }
            if (c.V1 != c.V0)
            {
                goto L_801CE8E4_no1;
            }
            c.A0 = 0x6C7;
            c.RA = 0x801CE428;
            Dispatcher.Call(c, m, 0x801CA21C);
            goto L_801CE8E4_no1;
        L_801CE430_no1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28C0;
            c.A1 = c.S1;
            c.RA = 0x801CE440;
            AnimateEntity_no1(c, m);
            // Multiplying by 0x24924925 and keeping HI, then the shift and add steps, gives the
            // count divided by 7. Subtracting 7 times that leaves the remainder. For 15: HI is 2,
            // (15-2)>>1 = 6, (2+6)>>2 = 2, and 15-14 = 1.
            c.V0 = 0x24920000;
            c.A0 = _mem.ReadU8(c.S1+0x7C);
            c.V0 = c.V0 | 0x4925;
            ulong product = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.HI;
            c.V1 = c.A0 - c.V0;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 >> 2;
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 & 0xFF;
            // On a zero remainder (counts 0, 7, 14 and so on), the call with 0x6C8 runs and one
            // child is spawned from the 0x8007A958 slot range.
            if (c.A0 == 0)
            {
                c.A0 = 0x6C8;
                c.RA = 0x801CE484;
                Dispatcher.Call(c, m, 0x801CA21C);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x56A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801CE494;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801CE4A8;
                    // The new slot is passed to DestroyEntity_no1 before
                    // CreateEntityFromEntity_no1(0x43, entity, child) fills it.
                    DestroyEntity_no1(c, m);
                    c.A0 = 0x43;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801CE4B8;
                    CreateEntityFromEntity_no1(c, m);
                    c.V0 = _mem.ReadU16(c.S1+0x14);
                    if (c.V0 != 0)
                    {
                        c.RA = 0x801CE4D0;
                        Dispatcher.Call(c, m, 0x801C19F0);
                        // With r = result & 7, (r*4 + r)<<11 equals r*0x2800. Facing nonzero gives
                        // 0x10000 + r*0x2800; facing zero gives 0xFFFF0000 - r*0x2800. For r = 3
                        // these are 0x17800 and 0xFFFE8800.
                        c.V0 = c.V0 & 7;
                        c.V1 = c.V0 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 0xB;
                        c.V0 = 0x10000;
                        c.V1 = c.V1 + c.V0;
                        _mem.WriteU32(c.S0+0x8, c.V1);
                    }
                    else
                    {
                        c.RA = 0x801CE4F8;
                        Dispatcher.Call(c, m, 0x801C19F0);
                        c.V0 = c.V0 & 7;
                        c.V1 = c.V0 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 0xB;
                        c.V0 = 0xFFFF0000;
                        c.V0 = c.V0 - c.V1;
                        _mem.WriteU32(c.S0+0x8, c.V0);
                    }
                    // The child's word at +0xC becomes 0xFFFA4000, and its +0x6 is lowered by 8.
                    c.V1 = 0xFFFA0000;
                    c.V0 = _mem.ReadU16(c.S0+0x6);
                    c.V1 = c.V1 | 0x4000;
                    _mem.WriteU32(c.S0+0xC, c.V1);
                    c.V0 = c.V0 - 8;
                    _mem.WriteU16(c.S0+0x6, (ushort) c.V0);
                }
            }
            // Same +0x7C limit as L_801CE2F4. When the old count reaches 97,
            // func_us_801CDDD8_no1(0xA) runs instead.
            c.V0 = _mem.ReadU8(c.S1+0x7C);
            c.V1 = c.V0 + 1;
            c.V0 = (uint)(c.V0 < 97 ? 1 : 0);
            if (c.V0 != 0)
            {
                _mem.WriteU8(c.S1+0x7C, (byte) c.V1);
                goto L_801CE8E4_no1;
            }
            _mem.WriteU8(c.S1+0x7C, (byte) c.V1);
            c.A0 = 0xA;
            c.RA = 0x801CE54C;
            func_us_801CDDD8_no1(c, m);
            goto L_801CE8E4_no1;
        L_801CE554_no1:
            c.RA = 0x801CE55C;
            Dispatcher.Call(c, m, 0x801C44C8);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            _mem.WriteU16(c.S1+0x14, (ushort) c.V0);
            c.RA = 0x801CE56C;
            Dispatcher.Call(c, m, 0x801C4458);
            c.V0 = (uint)((int)c.V0 < 113 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.RA = 0x801CE580;
                Dispatcher.Call(c, m, 0x801C19F0);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.A0 = 5;
                    c.RA = 0x801CE594;
                    func_us_801CDDD8_no1(c, m);
                    goto L_801CE8E4_no1;
                }
            }
            // Otherwise +0x7F becomes 1 or 2 and +0x80 gets a fresh low bit, both from further
            // calls, and func_us_801CDDD8_no1(3) runs.
            c.RA = 0x801CE5A4;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 + 1;
            _mem.WriteU8(c.S1+0x7F, (byte) c.V0);
            c.RA = 0x801CE5B4;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.A0 = 3;
            c.V0 = c.V0 & 1;
            _mem.WriteU8(c.S1+0x80, (byte) c.V0);
            c.RA = 0x801CE5C4;
            func_us_801CDDD8_no1(c, m);
            goto L_801CE8E4_no1;
        L_801CE5CC_no1:
            c.S3 = 0;
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 0x27A8;
            c.S2 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780;
                c.RA = 0x801CE5E8;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                // A failed allocation only skips that child; the count still advances, so the loop
                // always makes five passes.
                if (c.S0 == 0)
                {
                    c.A0 = 0x41;
                }
                else
                {
                    c.A0 = 0x41;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801CE600;
                    // Each child is set up by the routine at 0x801C8FEC with A0 = 0x41, A1 =
                    // parent and A2 = child. Its +0x16 is then set to 0x8160, +0x3C to 0, and the
                    // word at +0x34 to 0xC8002000.
                    Dispatcher.Call(c, m, 0x801C8FEC);
                    c.A0 = 0xC8000000;
                    c.V0 = 0x8160;
                    c.A0 = c.A0 | 0x2000;
                    _mem.WriteU16(c.S0+0x16, (ushort) c.V0);
                    _mem.WriteU16(c.S0+0x3C, (ushort) 0);
                    c.V1 = _mem.ReadU16(c.S1+0x14);
                    // The child's +0x56 is 0x28 plus the pass count (0x28 to 0x2C), and +0x14
                    // copies the parent's facing.
                    c.V0 = c.S3 + 0x28;
                    _mem.WriteU32(c.S0+0x34, c.A0);
                    _mem.WriteU16(c.S0+0x56, (ushort) c.V0);
                    _mem.WriteU16(c.S0+0x14, (ushort) c.V1);
                    c.V0 = _mem.ReadU16(c.S1+0x14);
                    // The child's +0x8 is the pair's first word, negated when the parent's facing
                    // is nonzero. +0xC is the second word, and the child's state at +0x2C is set
                    // to 13.
                    if (c.V0 != 0)
                    {
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = _mem.ReadU32(c.At + 0x2950);
                        c.V0 = 0u - c.V0;
                    }
                    else
                    {
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = _mem.ReadU32(c.At + 0x2950);
                    }
                    _mem.WriteU32(c.S0+0x8, c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.S2;
                    c.V1 = _mem.ReadU32(c.At + 0x2954);
                    c.V0 = 0xD;
                    _mem.WriteU16(c.S0+0x2C, (ushort) c.V0);
                    _mem.WriteU32(c.S0+0xC, c.V1);
                    // Only the child with +0x56 equal to 0x28, the first one, gets bit 4 set in
                    // its byte at +0x19 and 0x20000 taken from its word at +0xC.
                    c.V1 = (uint)(short)_mem.ReadU16(c.S0+0x56);
                    c.V0 = 0x28;
                    if (c.V1 != c.V0)
                    {
                        c.V1 = 0xFFFE0000;
                    }
                    else
                    {
                        c.V1 = 0xFFFE0000;
                        c.V0 = _mem.ReadU8(c.S0+0x19);
                        c.V0 = c.V0 | 4;
                        _mem.WriteU8(c.S0+0x19, (byte) c.V0);
                        c.V0 = _mem.ReadU32(c.S0+0xC);
                        c.V0 = c.V0 + c.V1;
                        _mem.WriteU32(c.S0+0xC, c.V0);
                    }
                }
                c.S3 = c.S3 + 1;
                c.V0 = (uint)((int)c.S3 < 5 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S2 = c.S2 + 8;
            }
            c.S2 = c.S2 + 8;
            goto L_801CE778_no1;
        L_801CE6C0_no1:
            c.S3 = 0;
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 0x27A8;
            c.S2 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780;
                c.RA = 0x801CE6DC;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x41;
                }
                else
                {
                    c.A0 = 0x41;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801CE6F4;
                    Dispatcher.Call(c, m, 0x801C8FEC);
                    c.V0 = 0x226;
                    _mem.WriteU16(c.S0+0x16, (ushort) c.V0);
                    _mem.WriteU16(c.S0+0x3C, (ushort) 0);
                    c.V1 = _mem.ReadU16(c.S1+0x14);
                    c.V0 = 0xC8000000;
                    _mem.WriteU32(c.S0+0x34, c.V0);
                    c.V0 = c.S3 + 0x2D;
                    _mem.WriteU16(c.S0+0x56, (ushort) c.V0);
                    _mem.WriteU16(c.S0+0x14, (ushort) c.V1);
                    c.V0 = _mem.ReadU16(c.S1+0x14);
                    if (c.V0 != 0)
                    {
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = _mem.ReadU32(c.At + 0x2950);
                        c.V0 = 0u - c.V0;
                    }
                    else
                    {
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = _mem.ReadU32(c.At + 0x2950);
                    }
                    _mem.WriteU32(c.S0+0x8, c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.S2;
                    c.V1 = _mem.ReadU32(c.At + 0x2954);
                    c.V0 = 0xD;
                    _mem.WriteU16(c.S0+0x2C, (ushort) c.V0);
                    _mem.WriteU32(c.S0+0xC, c.V1);
                }
                c.S3 = c.S3 + 1;
                c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S2 = c.S2 + 8;
            }
            c.S2 = c.S2 + 8;
        L_801CE778_no1:
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801CE788;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801CE7A0;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = 2;
                _mem.WriteU16(c.S0+0x30, (ushort) c.V0);
            }
            c.A0 = c.S1;
            c.RA = 0x801CE7B0;
            DestroyEntity_no1(c, m);
            goto L_801CE8E4_no1;
        L_801CE7B8_no1:
            c.RA = 0x801CE7C0;
            MoveEntity_no1(c, m);
            c.V0 = _mem.ReadU32(c.S1+0xC);
            c.V0 = c.V0 + 0x4000;
            _mem.WriteU32(c.S1+0xC, c.V0);
            c.V0 = _mem.ReadU16(c.S1+0x1E);
            c.V1 = _mem.ReadU8(c.S1+0x7C);
            c.V0 = c.V0 + 0x80;
            _mem.WriteU16(c.S1+0x1E, (ushort) c.V0);
            // The byte at +0x7C counts passes. Old values 0 to 4 only increment, so starting from
            // 0 the sixth pass spawns a child and resets the count to 0.
            c.V0 = c.V1 + 1;
            c.V1 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V1 != 0)
            {
                _mem.WriteU8(c.S1+0x7C, (byte) c.V0);
                goto L_801CE8E4_no1;
            }
            _mem.WriteU8(c.S1+0x7C, (byte) c.V0);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801CE800;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801CE818;
                CreateEntityFromEntity_no1(c, m);
                // The child's +0x30 is cleared, and its +0x2 and +0x6 each move by (result & 0x1F)
                // - 0x10, a value from -16 to +15.
                _mem.WriteU16(c.S0+0x30, (ushort) 0);
                c.RA = 0x801CE820;
                Dispatcher.Call(c, m, 0x801C19F0);
                c.V1 = _mem.ReadU16(c.S0+0x2);
                c.V0 = c.V0 & 0x1F;
                c.V1 = c.V1 - 0x10;
                c.V1 = c.V1 + c.V0;
                _mem.WriteU16(c.S0+0x2, (ushort) c.V1);
                c.RA = 0x801CE838;
                Dispatcher.Call(c, m, 0x801C19F0);
                c.V1 = _mem.ReadU16(c.S0+0x6);
                c.V0 = c.V0 & 0x1F;
                c.V1 = c.V1 - 0x10;
                c.V1 = c.V1 + c.V0;
                _mem.WriteU16(c.S0+0x6, (ushort) c.V1);
            }
            _mem.WriteU8(c.S1+0x7C, (byte) 0);
            goto L_801CE8E4_no1;
        L_801CE854_no1:
            c.V0 = 0x80090000;
            c.V0 = _mem.ReadU16(c.V0 + 29840);
            c.V0 = c.V0 & 0x80;
            if (c.V0 != 0)
            {
                c.V0 = _mem.ReadU16(c.S1+0x30);
                // While bit 0x80 stays set and the latch is on, the handler jumps straight to the
                // tail, so the 0x20 check below is skipped on that pass.
                if (c.V0 != 0)
                {
                    goto L_801CE8E4_no1;
                }
                c.V0 = _mem.ReadU16(c.S1+0x56);
                c.V1 = _mem.ReadU16(c.S1+0x30);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                _mem.WriteU16(c.S1+0x56, (ushort) c.V0);
                _mem.WriteU16(c.S1+0x30, (ushort) c.V1);
            }
            else
            {
                _mem.WriteU16(c.S1+0x30, (ushort) 0);
            }
            // Bit 0x20 of the same halfword lowers +0x56 by one, using +0x2E as a latch in the
            // same way.
            c.V0 = 0x80090000;
            c.V0 = _mem.ReadU16(c.V0 + 29840);
            c.V0 = c.V0 & 0x20;
            if (c.V0 != 0)
            {
                c.V0 = _mem.ReadU16(c.S1+0x2E);
                if (c.V0 == 0)
                {
                    c.V0 = _mem.ReadU16(c.S1+0x56);
                    c.V1 = _mem.ReadU16(c.S1+0x2E);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    _mem.WriteU16(c.S1+0x56, (ushort) c.V0);
                    _mem.WriteU16(c.S1+0x2E, (ushort) c.V1);
                }
            }
            else
            {
                _mem.WriteU16(c.S1+0x2E, (ushort) 0);
            }
        // Subtracting 7 and comparing unsigned selects +0x56 values 7 through 13, since smaller
        // values wrap to large numbers. For example, 5 and 14 fail and 13 passes.
        L_801CE8E4_no1:
            c.V0 = _mem.ReadU16(c.S1+0x56);
            c.V0 = c.V0 - 7;
            c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0x16;
            }
            else
            {
                // In that range, bytes +0x46/+0x47 become 0x16/0xD and halfwords +0x10/+0x12
                // become -15/13. Otherwise they become 0xC/0x16 and 0/0.
                c.V0 = 0x16;
                _mem.WriteU8(c.S1+0x46, (byte) c.V0);
                c.V0 = 0xD;
                _mem.WriteU8(c.S1+0x47, (byte) c.V0);
                c.V0 = 0xFFFFFFF1;
                _mem.WriteU16(c.S1+0x10, (ushort) c.V0);
                c.V0 = 0xD;
                _mem.WriteU16(c.S1+0x12, (ushort) c.V0);
                goto L_801CE930_no1;
            }
            c.V0 = 0xC;
            _mem.WriteU8(c.S1+0x46, (byte) c.V0);
            c.V0 = 0x16;
            _mem.WriteU8(c.S1+0x47, (byte) c.V0);
            _mem.WriteU16(c.S1+0x10, (ushort) 0);
            _mem.WriteU16(c.S1+0x12, (ushort) 0);
        // Restores the saved registers, including S4 and RA, and releases the 0x28-byte frame.
        L_801CE930_no1:
            c.RA = _mem.ReadU32(c.SP + 0x24);
            c.S4 = _mem.ReadU32(c.SP + 0x20);
            c.S3 = _mem.ReadU32(c.SP + 0x1C);
            c.S2 = _mem.ReadU32(c.SP + 0x18);
            c.S1 = _mem.ReadU32(c.SP + 0x14);
            c.S0 = _mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }
    }
}
