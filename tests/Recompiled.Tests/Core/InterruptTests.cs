/*
 * Tests the static Interrupts model: the critical-section syscall, which switches on A0, and
 * VBlank delivery. VBlank runs the Handler with the register state that HookEntryInt saved, and it
 * raises Frame and counts VBlankCount. It waits while interrupts are off and runs on
 * ExitCriticalSection. Handler and Frame are static, so each test clears them in a finally block.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Core;

[Collection(RuntimeStatics.Name)]
public class InterruptTests
{
    [Fact]
    public void CriticalSectionsToggleTheInterruptEnableBitsAndReportThePreviousState()
    {
        // Bits 0 and 10 are the interrupt-enable bits. Entering clears both (giving 0x40000000)
        // and returns 1 in V0 if they had been set; exiting restores both.
        var c = new CpuContext { SR = 0x40000401 };
        var m = new PSMemory();
        c.A0 = 1;
        Interrupts.Syscall(c, m);                         // EnterCriticalSection
        Assert.Equal(1u, c.V0);
        Assert.Equal(0x40000000u, c.SR);
        c.A0 = 1;
        Interrupts.Syscall(c, m);
        Assert.Equal(0u, c.V0);                          // already disabled
        c.A0 = 2;
        Interrupts.Syscall(c, m);                         // ExitCriticalSection
        Assert.Equal(0x40000401u, c.SR);
    }

    [Fact]
    public void AVBlankRunsTheHookedHandlerWithItsRegistersThenRestoresTheCaller()
    {
        var m = new PSMemory();
        ZalriVel.Runtime.Bios.Bios.Init(m);
        Interrupts.Reset();
        var c = new CpuContext { SP = 0x801FFF00, S0 = 7, RA = 0x80011111, SR = 0x401 };

        // setjmp + HookEntryInt as libetc does it.
        const uint buffer = 0x80030000;
        // BIOS A0:13h saves SP, S0 and RA into the buffer; B0:19h then hooks that same buffer as
        // the interrupt entry.
        var hooker = new CpuContext { A0 = buffer, SP = 0x80040000, S0 = 0x800A0000, RA = 0x800156FC, T1 = 0x13 };
        ZalriVel.Runtime.Bios.Bios.CallA0(hooker, m);
        hooker.T1 = 0x19;
        ZalriVel.Runtime.Bios.Bios.CallB0(hooker, m);

        uint seenSp = 0, seenS0 = 0, seenSr = 0xFFFF;
        // The handler records what it sees, changes S0 and calls ReturnFromException, which must
        // not come back. The throw marks a failure if it does.
        Interrupts.Handler = (hc, hm) =>
        {
            seenSp = hc.SP; seenS0 = hc.S0; seenSr = hc.SR;
            hc.S0 = 99;
            hc.T1 = 0x17;
            ZalriVel.Runtime.Bios.Bios.CallB0(hc, hm);      // ReturnFromException
            throw new InvalidOperationException("ReturnFromException returned");
        };
        int frames = 0;
        Action frame = () => frames++;
        Interrupts.Frame += frame;
        try
        {
            Interrupts.VBlank(c, m);
        }
        finally
        {
            Interrupts.Frame -= frame;
            Interrupts.Handler = null;
        }

        // The handler ran with SP and S0 taken from the hooked buffer, not from the interrupted
        // context.
        Assert.Equal((0x80040000u, 0x800A0000u), (seenSp, seenS0));
        Assert.Equal(0u, seenSr & 1);                      // interrupts off in the handler
        // After the handler, the caller's SP, S0, RA and SR are all back, including the S0 that
        // the handler had changed to 99.
        Assert.Equal((0x801FFF00u, 7u, 0x80011111u, 0x401u), (c.SP, c.S0, c.RA, c.SR));
        Assert.Equal(1, frames);
        Assert.Equal(1, Interrupts.VBlankCount);
    }

    [Fact]
    public void AVBlankWaitsWhileInterruptsAreDisabled()
    {
        var m = new PSMemory();
        ZalriVel.Runtime.Bios.Bios.Init(m);
        Interrupts.Reset();
        const uint buffer = 0x80030000;
        // SR is not set here. The first VBlank is expected to wait, and the syscall below delivers
        // it once.
        var c = new CpuContext { A0 = buffer, T1 = 0x19 };
        ZalriVel.Runtime.Bios.Bios.CallB0(c, m);
        int runs = 0;
        Interrupts.Handler = (_, _) => runs++;
        try
        {
            Interrupts.VBlank(c, m);
            Assert.Equal(0, runs);
            c.A0 = 2;
            Interrupts.Syscall(c, m);                       // ExitCriticalSection delivers it
            Assert.Equal(1, runs);
        }
        finally { Interrupts.Handler = null; }
    }
}
