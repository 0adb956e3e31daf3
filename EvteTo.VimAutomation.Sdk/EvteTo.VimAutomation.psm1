#
# Root script of the EvteTo.VimAutomation module: imports the cmdlets of every command assembly
# present next to it. A command assembly that cannot be loaded (a part missing from this folder)
# is skipped with a warning.
#
foreach ($commandAssembly in Get-ChildItem -Path $PSScriptRoot -Filter 'EvteTo.VimAutomation.*.Commands.dll') {
    try {
        Import-Module -Name $commandAssembly.FullName -ErrorAction Stop
    }
    catch {
        Write-Warning "The cmdlets of $($commandAssembly.Name) were not loaded: $($_.Exception.Message)"
    }
}

Export-ModuleMember -Cmdlet *
