/*
 * Per-frame routines working through CpuContext registers and PSMemory. The first three take an
 * entity address in A0, spill callee-saved registers to a stack frame they release before
 * returning, and choose their work from the halfword step at entity offset 44. func_801C4578_rdai
 * sets an entity up from global halfwords once, lowers its word at +4 every frame, and destroys it
 * when RDAI_AnimateEntity returns zero. func_801C4668 plays a one-shot sound, runs animation
 * steps, bursts into 16 child allocation attempts in steps 3 and 5, and in step 255 prints and
 * edits a counter. func_801C4908 launches an entity with random magnitude and angle and damps its
 * words at +8 and +12, while func_801C4B2C walks a pointer chain easing each node's coordinates
 * toward neighbour midpoints.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_rdai
{
    /// <summary>
    /// Runs one frame for the entity whose address arrives in A0. S0 keeps that address across
    /// every call below, because A0 is reloaded with other arguments. S0 and RA are spilled to the
    /// 24-byte frame and restored at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4578_rdai(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        
        // A zero step halfword selects the one-time setup; this method itself never writes +44.
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            // Only the table address 0x80180000 + 2300 is passed in A0 here, not the entity.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2300;
            c.RA = 0x801C45A8;
            RDAI_InitializeEntity(c, m);
            
            {
                // Setup copies fixed globals: +36 gets the halfword at 0x80097408 plus 4, +2
                // copies the halfword at 0x800733DA, and +6 gets the halfword at 0x800733DE minus
                // 24.
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 29704);
                c.V0 = c.V0 + 4;
                mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
                
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13274);
                mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
                
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13278);
                c.V0 = c.V0 - 24;
                mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                
                // A nonzero halfword at 0x800733EC moves +2 six lower and zero moves it six
                // higher, so a copied 100 becomes 94 or 106. +2 is reread because it was only just
                // stored.
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13292);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 6;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 6;
                }
                mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
                
                // Calls through the function pointer held at 0x8003C7DC with argument 0x6C8;
                // Dispatcher resolves the target at run time.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 0x6c8;
                c.RA = 0x801C4624;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        
        // This runs on every frame, the setup frame included. Adding 0xFFFF8000 to the 32-bit word
        // at +4 wraps to a subtraction of 0x8000, so 0x00050000 becomes 0x00048000. The word
        // overlaps the halfword at +6 written during setup.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 6736;
        c.V1 = 0xFFFF8000;
        c.V0 = mem.ReadU32(c.S0 + 4);
        c.A1 = c.S0;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 4, c.V0);
        c.RA = 0x801C4644;
        // A1 carries the entity and A0 the table at 0x80180000 + 6736; a zero result in V0
        // destroys the entity.
        RDAI_AnimateEntity(c, m);
        
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801C4654;
            DestroyEntity_rdai(c, m);
        }
        
        // Restores in reverse of the prologue so the caller's RA and S0 survive.
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Per-frame handler for the entity in A0, kept in S1. S0 and S2 are also spilled because the
    /// spawn loops use them as a counter and a fixed pool address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4668(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        
        // Bit 256 of the word at +52 together with a zero byte at +132 triggers sound 0x655 and a
        // call to 0x801B8684. Setting +132 to 1 afterwards keeps this from repeating until that
        // byte is cleared elsewhere.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU8(c.S1 + 132);
            if (c.V0 == 0)
            {
                c.A0 = 0x655;
                c.RA = 0x801C46AC;
                RDAI_PlaySfxPositional(c, m);
                
                // The argument to 0x801B8684 is 3 when +48 is zero and 5 otherwise.
                c.V0 = mem.ReadU16(c.S1 + 48);
                if (c.V0 == 0)
                {
                    c.A0 = 3;
                }
                else
                {
                    c.A0 = 3;
                    c.A0 = 5;
                }
                c.RA = 0x801C46C8;
                Dispatcher.Call(c, m, 0x801B8684);
                
                c.V0 = 1;
                mem.WriteU8(c.S1 + 132, (byte)(c.V0));
            }
        }
        
        // Dispatches on the step at +44. Step 0 initializes, 2 and 4 only animate, 3 and 5 animate
        // and may burst into children, 255 runs the counter editor, and 1 or any other value does
        // nothing here.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 3;
        if (c.V1 == c.V0)
        {
            c.V0 = (c.V1 < 4) ? 1u : 0;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6784;
            c.A1 = c.S1;
            // A nonzero V0 skips the burst; only a zero result spawns children and destroys this
            // entity.
            c.RA = 0x801C4788;
            RDAI_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                c.S0 = 0;
            }
            else
            {
                c.S0 = 0;
                // The loop makes exactly 16 allocation attempts over the range starting at
                // 0x8007A958, with base + 6016 as the second argument. A failed allocation (zero)
                // still counts, so fewer than 16 children may appear but the loop never runs
                // longer.
                c.S2 = 0x80080000;
                c.S2 = c.S2 - 22184;
                c.A0 = c.S2;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S2 + 6016;
                    c.RA = 0x801C47A4;
                    RDAI_AllocEntity(c, m);
                    
                    if (c.V0 == 0)
                    {
                        c.S0 = c.S0 + 1;
                    }
                    else
                    {
                        c.S0 = c.S0 + 1;
                        // Each child is built from this entity with argument 0x34 and the new slot
                        // in A2.
                        c.A0 = 0x34;
                        c.A1 = c.S1;
                        c.A2 = c.V0;
                        c.RA = 0x801C47BC;
                        RDAI_CreateEntityFromEntity(c, m);
                    }
                    c.V0 = (c.S0 < 16) ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    // A0 is reset to the range start before the next allocation call.
                    c.A0 = c.S2;
                }
                c.A0 = c.S2;
                // The parent then removes itself, even when every allocation failed.
                c.A0 = c.S1;
                c.RA = 0x801C4840;
                DestroyEntity_rdai(c, m);
            }
        }
        else
        {
            c.V0 = (c.V1 < 4) ? 1u : 0;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    // Step 0 initializes from table 0x80180000 + 2312 and then calls 0x801B8684.
                    // When +48 is zero it passes 2 and sets +18 to 0xFFFC (-4 as a signed
                    // halfword); otherwise it passes 4 and leaves +18 untouched.
                    c.V0 = 2;
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 2312;
                    c.RA = 0x801C4734;
                    RDAI_InitializeEntity(c, m);
                    
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xFFFFFFFC;
                        mem.WriteU16(c.S1 + 18, (ushort)(c.V0));
                        
                        c.A0 = 2;
                        c.RA = 0x801C4760;
                        Dispatcher.Call(c, m, 0x801B8684);
                    }
                    else
                    {
                        c.V0 = 0xFFFFFFFC;
                        c.A0 = 4;
                        c.RA = 0x801C474C;
                        Dispatcher.Call(c, m, 0x801B8684);
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 6764;
                        c.A1 = c.S1;
                        c.RA = 0x801C47E0;
                        RDAI_AnimateEntity(c, m);
                    }
                }
            }
            else
            {
                // Step 5 repeats the step 3 burst but animates with table 0x80180000 + 6820.
                c.V0 = 5;
                if (c.V1 == c.V0)
                {
                    c.V0 = (c.V1 < 5) ? 1u : 0;
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 6820;
                    c.A1 = c.S1;
                    c.RA = 0x801C47F8;
                    RDAI_AnimateEntity(c, m);
                    if (c.V0 != 0)
                    {
                        c.S0 = 0;
                    }
                    else
                    {
                        c.S0 = 0;
                        c.S2 = 0x80080000;
                        c.S2 = c.S2 - 22184;
                        c.A0 = c.S2;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A1 = c.S2 + 6016;
                            c.RA = 0x801C4814;
                            RDAI_AllocEntity(c, m);
                            
                            if (c.V0 == 0)
                            {
                                c.S0 = c.S0 + 1;
                            }
                            else
                            {
                                c.S0 = c.S0 + 1;
                                c.A0 = 0x34;
                                c.A1 = c.S1;
                                c.A2 = c.V0;
                                c.RA = 0x801C482C;
                                RDAI_CreateEntityFromEntity(c, m);
                            }
                            c.V0 = (c.S0 < 16) ? 1u : 0;
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.A0 = c.S2;
                        }
                        c.A0 = c.S2;
                        c.A0 = c.S1;
                        c.RA = 0x801C4840;
                        DestroyEntity_rdai(c, m);
                    }
                }
                else
                {
                    // A step below 5 that is not 3 and not below 4 is step 4 here, which only
                    // animates with table + 6800.
                    c.V0 = (c.V1 < 5) ? 1u : 0;
                    if (c.V0 != 0)
                    {
                        c.V0 = 255;
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 6800;
                        c.A1 = c.S1;
                        c.RA = 0x801C47E0;
                        RDAI_AnimateEntity(c, m);
                    }
                    else
                    {
                        c.V0 = 255;
                        if (c.V1 == c.V0)
                        {
                            // Step 255 prints the signed counter at +86 with FntPrint, passing the
                            // string at 0x801B12A0 in A0.
                            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86);
                            c.A0 = 0x801B0000;
                            c.A0 = c.A0 + 4768;
                            c.RA = 0x801C485C;
                            FntPrint(c, m);
                            
                            bool alreadyHeld = false;
                            // Bit 128 of the halfword at 0x80097498 increments +86 and bit 32
                            // decrements it, each once per rising edge. +48 and +46 are latches:
                            // they are set on the first frame their bit is seen and cleared when
                            // it is off. With bit 128 set for three frames, +86 goes from 5 to 6
                            // only once.
                            c.V0 = 0x80090000;
                            c.V0 = mem.ReadU16(c.V0 + 29848);
                            c.V0 = c.V0 & 128;
                            if (c.V0 != 0)
                            {
                                c.V0 = mem.ReadU16(c.S1 + 48);
                                // While the +48 latch is already set, the bit 32 check is skipped
                                // for the frame, so +46 is neither changed nor cleared.
                                alreadyHeld = c.V0 != 0;
                                if (!alreadyHeld)
                                {
                                    c.V0 = mem.ReadU16(c.S1 + 86);
                                    c.V1 = mem.ReadU16(c.S1 + 48);
                                    c.V0 = c.V0 + 1;
                                    c.V1 = c.V1 | 1;
                                    mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
                                    mem.WriteU16(c.S1 + 48, (ushort)(c.V1));
                                }
                            }
                            else
                            {
                                // Clearing the latch re-arms the increment for the next time bit
                                // 128 appears.
                                mem.WriteU16(c.S1 + 48, (ushort)0);
                            }
                            
                            if (!alreadyHeld)
                            {
                                c.V0 = 0x80090000;
                                c.V0 = mem.ReadU16(c.V0 + 29848);
                                c.V0 = c.V0 & 32;
                                if (c.V0 != 0)
                                {
                                    c.V0 = mem.ReadU16(c.S1 + 46);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = mem.ReadU16(c.S1 + 86);
                                        c.V1 = mem.ReadU16(c.S1 + 46);
                                        c.V0 = c.V0 - 1;
                                        c.V1 = c.V1 | 1;
                                        mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
                                        mem.WriteU16(c.S1 + 46, (ushort)(c.V1));
                                    }
                                }
                                else
                                {
                                    mem.WriteU16(c.S1 + 46, (ushort)0);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        // Restores RA and S0 to S2 in the reverse of the prologue.
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Per-frame handler for the entity in A0, kept in S3. S0 to S2 hold the angle and magnitude
    /// between the trigonometric calls of the setup step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4908(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 28, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        
        // When bit 256 of +52 is set, the else branch runs instead: it plays sound 0x691, stores
        // 0x801B9CD8 at +40, and zeroes +44 and +48, so no motion runs on that frame.
        c.V0 = mem.ReadU32(c.S3 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.V0 = 1;
            
            c.V1 = mem.ReadU16(c.S3 + 44);
            // The update flag marks frames that run the shared damping block: step 1, and step 0
            // right after its setup.
            bool update = c.V1 == c.V0;
            if (!update)
            {
                c.V0 = (c.V1 < 2) ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        update = true;
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 2324;
                        c.RA = 0x801C49A8;
                        RDAI_InitializeEntity(c, m);
                        c.RA = 0x801C49B0;
                        // +20 gets a random 0 or 1.
                        Random_rdai(c, m);
                        c.V0 = c.V0 & 1;
                        mem.WriteU16(c.S3 + 20, (ushort)(c.V0));
                        
                        c.RA = 0x801C49BC;
                        Random_rdai(c, m);
                        // S2 is a random magnitude from 16 to 47; for example, a random 0x25 masks
                        // to 5 and gives 21.
                        c.S2 = c.V0 & 31;
                        c.S2 = c.S2 + 16;
                        c.RA = 0x801C49C8;
                        Random_rdai(c, m);
                        // S1 is random * 6 + 2304, built by shift and add as (r*2 + r) doubled, so
                        // a random 10 gives 2364. S0 is S1's low 16 bits sign-extended and serves
                        // as the angle argument.
                        c.S1 = c.V0 << 1;
                        c.S1 = c.S1 + c.V0;
                        c.S1 = c.S1 << 1;
                        c.S1 = c.S1 + 2304;
                        c.S0 = c.S1 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x801C49E8;
                        rcos(c, m);
                        {
                            // Forms the full signed 64-bit product, but only the low 32 bits in LO
                            // are stored. So +8 becomes S2 * rcos(angle), truncated to 32 bits.
                            long product = (long)(int)c.S2 * (int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        
                        c.A0 = c.S0;
                        c.V0 = c.LO;
                        mem.WriteU32(c.S3 + 8, c.V0);
                        c.RA = 0x801C49FC;
                        rsin(c, m);
                        {
                            long product = (long)(int)c.S2 * (int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        
                        // The sine product waits in LO while +0 is advanced by four times +8. It
                        // is then stored at +12, and +4 is advanced by four times +12.
                        c.V0 = mem.ReadU32(c.S3 + 8);
                        c.V1 = mem.ReadU32(c.S3 + 0);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S3 + 0, c.V0);
                        
                        c.V0 = c.LO;
                        mem.WriteU32(c.S3 + 12, c.V0);
                        
                        c.V0 = mem.ReadU32(c.S3 + 12);
                        c.V1 = mem.ReadU32(c.S3 + 4);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S3 + 4, c.V0);
                        
                        c.RA = 0x801C4A34;
                        Random_rdai(c, m);
                        c.V0 = c.V0 & 31;
                        c.V0 = c.V0 + 16;
                        // +128 becomes a random countdown from 16 to 47, and +30 keeps the full
                        // angle S1 for use in step 2.
                        mem.WriteU16(c.S3 + 128, (ushort)(c.V0));
                        mem.WriteU16(c.S3 + 30, (ushort)(c.S1));
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        // In step 2, +12 grows by 2048 per frame while it is at most 32767 in a
                        // signed compare. Starting from 30720 it reaches 32768 and then stops
                        // changing; only the second branch stores the sum.
                        c.RA = 0x801C4ACC;
                        Dispatcher.Call(c, m, 0x801B7DF8);
                        
                        c.V1 = mem.ReadU32(c.S3 + 12);
                        c.V0 = 32767;
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.V1 + 2048;
                        }
                        else
                        {
                            c.V0 = c.V1 + 2048;
                            mem.WriteU32(c.S3 + 12, c.V0);
                        }
                        
                        // The angle at +30 advances by 128 each frame and wraps as a halfword.
                        // rcos of its sign-extended value is shifted left 15 and then
                        // arithmetically right 12. That multiplies by 8 while sign-extending from
                        // bit 16, so 2048 becomes 16384.
                        c.V0 = mem.ReadU16(c.S3 + 30);
                        c.V0 = c.V0 + 128;
                        c.A0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        mem.WriteU16(c.S3 + 30, (ushort)(c.V0));
                        
                        c.RA = 0x801C4B00;
                        rcos(c, m);
                        c.V0 = c.V0 << 15;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        mem.WriteU32(c.S3 + 8, c.V0);
                    }
                }
            }
            
            if (update)
            {
                // Animates with table + 6836 and calls 0x801B7DF8. It then removes one sixteenth
                // of +8 and of +12, with the +15 bias for negatives making the division round
                // toward zero: +8 of 100 becomes 94, and -100 becomes -94.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 6836;
                c.A1 = c.S3;
                c.RA = 0x801C4A54;
                RDAI_AnimateEntity(c, m);
                
                c.RA = 0x801C4A5C;
                Dispatcher.Call(c, m, 0x801B7DF8);
                
                c.V1 = mem.ReadU32(c.S3 + 8);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 15;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.A0 = mem.ReadU32(c.S3 + 12);
                c.V0 = c.V1 - c.V0;
                mem.WriteU32(c.S3 + 8, c.V0);
                
                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 15;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = mem.ReadU16(c.S3 + 128);
                c.V0 = c.A0 - c.V0;
                mem.WriteU32(c.S3 + 12, c.V0);
                // The countdown at +128 is decremented and tested on its low 16 bits only. When it
                // reaches zero, +8 is cleared and the step advances, so step 1 becomes 2. A
                // countdown already at 0 wraps to 0xFFFF instead.
                c.V1 = c.V1 - 1;
                mem.WriteU16(c.S3 + 128, (ushort)(c.V1));
                c.V1 = c.V1 << 16;
                
                if (c.V1 == 0)
                {
                    c.V0 = mem.ReadU16(c.S3 + 44);
                    mem.WriteU32(c.S3 + 8, 0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 44, (ushort)(c.V0));
                }
            }
        }
        else
        {
            c.V0 = 1;
            c.A0 = 0x691;
            c.RA = 0x801C4940;
            RDAI_PlaySfxPositional(c, m);
            c.V0 = 0x801C0000;
            c.V0 = c.V0 - 25384;
            mem.WriteU32(c.S3 + 40, c.V0);
            mem.WriteU16(c.S3 + 44, (ushort)0);
            mem.WriteU16(c.S3 + 48, (ushort)0);
        }
        
        // Restores RA and S0 to S3 and releases the 40-byte frame.
        c.RA = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Walks a linked chain from the pointer at offset 124 of the structure whose address is stored
    /// at 0x8006C3B8. The first word of each node points to the next node. No stack frame is set
    /// up, as the only call is Interrupts.Poll.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4B2C(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.T1 = 0;
        c.A3 = mem.ReadU32(c.V0 + 124);
        
        while (true)
        {
            Interrupts.Poll(c, m);
            
            // For the link from A3 to T0, the target is the midpoint of T0's signed halfword at
            // +32 and A3's at +8, and likewise +34 with +10. Adding the sign bit before the shift
            // makes the halving round toward zero.
            c.T0 = mem.ReadU32(c.A3);
            c.V0 = (uint)((short)mem.ReadU16(c.A3 + 8));
            c.V1 = (uint)((short)mem.ReadU16(c.T0 + 32));
            c.A0 = (uint)((short)mem.ReadU16(c.T0 + 34));
            c.A2 = c.V1 + c.V0;
            c.V0 = c.A2 >> 31;
            c.V0 = c.A2 + c.V0;
            c.V1 = (uint)((short)mem.ReadU16(c.A3 + 10));
            c.A2 = (uint)((int)c.V0 >> 1);
            c.A0 = c.A0 + c.V1;
            c.V0 = c.A0 >> 31;
            c.V0 = c.A0 + c.V0;
            c.A0 = (uint)((int)c.V0 >> 1);
            c.V0 = (uint)((short)mem.ReadU16(c.A3 + 32));
            c.V1 = (uint)((short)mem.ReadU16(c.A3 + 34));
            // A3's +32 and +34 move seven eighths of the way to the midpoint: new = mid + (old -
            // mid) / 8, rounded toward zero through the +7 bias. With +8 = 10, next +32 = 30 and
            // old +32 = 100, the midpoint is 20 and the new value is 30.
            c.V0 = c.V0 - c.A2;
            c.V1 = c.V1 - c.A0;
            
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.V0;
            }
            else
            {
                c.A1 = c.V0;
                c.A1 = c.V0 + 7;
            }
            c.V0 = (uint)((int)c.A1 >> 3);
            c.V0 = c.V0 + c.A2;
            
            if ((int)c.V1 >= 0)
            {
                c.A1 = c.V1;
            }
            else
            {
                c.A1 = c.V1;
                c.A1 = c.V1 + 7;
            }
            c.V1 = (uint)((int)c.A1 >> 3);
            c.V1 = c.V1 + c.A0;
            
            // The result is also copied into T0's +8 and +10. The next iteration reads these as
            // its own +8 and +10, so a single pass carries the easing down the chain.
            mem.WriteU16(c.A3 + 32, (ushort)(c.V0));
            mem.WriteU16(c.T0 + 8, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 34, (ushort)(c.V1));
            mem.WriteU16(c.T0 + 10, (ushort)(c.V1));
            
            // The same easing moves A3's +44 and +46 toward the midpoints of T0's +44 and +46 with
            // A3's +20 and +22. The new +44 is also copied to T0's +20.
            c.V1 = (uint)((short)mem.ReadU16(c.T0 + 44));
            c.V0 = (uint)((short)mem.ReadU16(c.A3 + 20));
            c.A0 = (uint)((short)mem.ReadU16(c.T0 + 46));
            c.A2 = c.V1 + c.V0;
            c.V0 = c.A2 >> 31;
            c.V0 = c.A2 + c.V0;
            c.V1 = (uint)((short)mem.ReadU16(c.A3 + 22));
            c.A2 = (uint)((int)c.V0 >> 1);
            c.A0 = c.A0 + c.V1;
            c.V0 = c.A0 >> 31;
            c.V0 = c.A0 + c.V0;
            c.A0 = (uint)((int)c.V0 >> 1);
            c.V0 = (uint)((short)mem.ReadU16(c.A3 + 44));
            c.V1 = (uint)((short)mem.ReadU16(c.A3 + 46));
            c.V0 = c.V0 - c.A2;
            c.V1 = c.V1 - c.A0;
            
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.V0;
            }
            else
            {
                c.A1 = c.V0;
                c.A1 = c.V0 + 7;
            }
            c.V0 = (uint)((int)c.A1 >> 3);
            c.V0 = c.V0 + c.A2;
            
            if ((int)c.V1 >= 0)
            {
                c.A1 = c.V1;
            }
            else
            {
                c.A1 = c.V1;
                c.A1 = c.V1 + 7;
            }
            c.V1 = (uint)((int)c.A1 >> 3);
            c.V1 = c.V1 + c.A0;
            
            mem.WriteU16(c.A3 + 44, (ushort)(c.V0));
            mem.WriteU16(c.T0 + 20, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 46, (ushort)(c.V1));
            
            // Seven iterations, touching the starting node and seven successors.
            c.A3 = c.T0;
            c.T1 = c.T1 + 1;
            c.V0 = (c.T1 < 7) ? 1u : 0;
            if (c.V0 == 0)
            {
                break;
            }
            // A3 already equals T0 here, so this stores the new +46 value into T0's +22, matching
            // the +20 copy. The write after the loop does the same on the last pass.
            mem.WriteU16(c.A3 + 22, (ushort)(c.V1));
        }
        mem.WriteU16(c.A3 + 22, (ushort)(c.V1));
    }
}
