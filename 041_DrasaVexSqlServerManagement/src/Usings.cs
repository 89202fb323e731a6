global using DrasaVex.DbUninstall; // LogHelper and ErrorMessageForm, shared from 023
